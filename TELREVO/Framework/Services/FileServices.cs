/*
 * Reads and deletes files for the file service interface, reporting results through callbacks
 * instead of return values or exceptions from the read.
 */
using System;
using System.IO;

namespace Framework.Services
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public class FileServices : IFileServices
    {
        public void ToByte(string path, Action<byte[], bool> callback)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                callback?.Invoke(null, false);
                return;
            }
            // The callback is invoked outside the try block, so an exception thrown by the
            // callback itself is not caught here.
            callback?.Invoke(bytes, true);
        }

        public void DeleFile(string path, Action<bool> callback)
        {
            // A null, empty or missing path reports false without touching the file system; if
            // File.Delete throws, the exception propagates and the callback is not invoked.
            bool success = !string.IsNullOrEmpty(path) && File.Exists(path);
            if (success)
                File.Delete(path);
            callback?.Invoke(success);
        }
    }
}
