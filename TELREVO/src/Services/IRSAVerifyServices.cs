using System;

namespace TELREVO.Services
{
    /// <summary>
    /// RSA 解密服务器返回的数据
    /// </summary>
    public interface IRSAVerifyServices
    {
        /// <summary>
        /// 用私钥解密 data，回调 (true, 明文) 或 (false, 原因)
        /// </summary>
        void RSAVerify(string data, string privateKeyXml, string publicKeyXml, Action<bool, string> callback);
    }
}
