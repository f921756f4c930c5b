/*
 * Downloads a file over HTTP into the app's files folder on a background task and reports
 * whole-number percentages through a callback. The method returns at once. The response body is
 * streamed in 8 KB chunks straight into the file, and each percentage is computed from the
 * Content-Length header. Any failure, including a non-success status, is written to debug output
 * and swallowed. A failure before the file is complete therefore means 100 is never reported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Framework.Manager
{
    public static class DownLoadFileManager
    {
        /// <summary>
        /// 应用的文件目录，平台启动时设置
        /// </summary>
        public static string FilesFolder { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// 后台下载安装包到应用的文件目录，progress 收到装箱的 int 百分比，100 在文件写完关闭之后
        /// </summary>
        public static void DownLoadAndroidAPK(string url, string fileName, Action<object> progress)
        {
            Task.Run(async () =>
            {
                try
                {
                    // A new HttpClient is created and disposed for each download.
                    using (var client = new HttpClient())
                    using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                    {
                        // A non-2xx status throws here and ends up in the catch below.
                        response.EnsureSuccessStatusCode();
                        // -1 marks an unknown length; every percentage then computes as 0, so only
                        // 0 and the final 100 are reported.
                        long total = response.Content.Headers.ContentLength ?? -1;
                        // Creates the folder when it is missing and does nothing when it already
                        // exists.
                        Directory.CreateDirectory(FilesFolder);
                        // Starts at -1 so that the first 0% is still reported.
                        int last = -1;
                        using (var input = await response.Content.ReadAsStreamAsync())
                        using (var output = File.Create(Path.Combine(FilesFolder, fileName)))
                        {
                            var buffer = new byte[8192];
                            long read = 0;
                            int count;
                            while ((count = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                            {
                                await output.WriteAsync(buffer, 0, count);
                                read += count;
                                // The multiplication is done in long, so large files do not
                                // overflow; for example, 1,000,000 bytes read of 4,000,000 gives
                                // 25.
                                int percent = total > 0 ? (int)(read * 100 / total) : 0;
                                // Repeated percentages are skipped, and 100 is held back here so
                                // it is sent only after the streams are disposed and the file is
                                // complete.
                                if (percent != last && percent < 100)
                                {
                                    last = percent;
                                    progress?.Invoke(percent);
                                }
                            }
                        }
                        // This runs on a thread-pool thread, like every progress call above, so a
                        // callback that updates the UI must switch threads itself.
                        progress?.Invoke(100);
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                }
            });
        }
    }
}
