using System;
using TELREVO.Model;

namespace TELREVO.Services
{
    /// <summary>
    /// 录音；结束录音成功时 Code 为 1，Data 为录音文件路径
    /// </summary>
    public interface IRecordServices
    {
        void StartRecord(Action<BaseResultModel> callback);

        void StopRecord(Action<BaseResultModel> callback);

        void Play(string path, Action<BaseResultModel> callback);
    }
}
