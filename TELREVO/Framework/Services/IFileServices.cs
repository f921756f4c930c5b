using System;

namespace Framework.Services
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public interface IFileServices
    {
        /// <summary>
        /// 读取文件内容，回调 (内容, 是否成功)
        /// </summary>
        void ToByte(string path, Action<byte[], bool> callback);

        /// <summary>
        /// 删除文件，回调是否成功；callback 可为 null
        /// </summary>
        void DeleFile(string path, Action<bool> callback);
    }
}
