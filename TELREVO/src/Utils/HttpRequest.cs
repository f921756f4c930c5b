/*
 * JSON HTTP helpers. The static AsyncPost posts without blocking and reports through success or
 * failed callbacks run from task continuations, which are not marshaled back to the calling
 * thread. The instance Post, Get and PostUpLoadFile methods block on each task's Result and
 * deserialize the response body as JSON into TResult. They catch every exception, log it and
 * return default(TResult), so callers must treat null or default as failure. Each call creates its
 * own HttpClient and disposes it when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

using Framework.Utils;

using Newtonsoft.Json;
using System.Diagnostics;
using TELREVO.Model;

namespace TELREVO.Utils
{
    public class HttpRequest
    {
        /// <summary>
        /// failed receives null when the post faults, is cancelled or throws before sending. For a
        /// non-success status it receives a BaseResultModel with the HTTP status as Code and
        /// "Failed" as Message, so a 404 reply gives Code 404.
        /// </summary>
        public static void AsyncPost<TEntity, TResult>(string url, TEntity entity, Action<TResult> success, Action<BaseResultModel> failed)
        {
            var client = new HttpClient();
            // This try only covers work done before the continuation is scheduled, such as
            // serializing the entity. Failures of the request itself surface inside the
            // continuation instead.
            try
            {
                var content = JsonConvert.SerializeObject(entity);
                Debug.WriteLine(content);
                client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json")).ContinueWith(postTask =>
                {
                    client.Dispose();
                    if (postTask.IsFaulted || postTask.IsCanceled)
                    {
                        failed?.Invoke(null);
                        return;
                    }
                    var responseMessage = postTask.Result;
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        var readTask = responseMessage.Content.ReadAsStringAsync();
                        // success runs in a second continuation once the body is read. If reading
                        // or deserializing throws there, neither callback runs.
                        readTask.ContinueWith(task => { success?.Invoke(JsonConvert.DeserializeObject<TResult>(task.Result)); });
                    }
                    else
                    {
                        var model = new BaseResultModel()
                        {
                            Code = responseMessage.StatusCode.ToInt(),
                            Message = "Failed"
                        };
                        // failed is invoked before the switch. The switch only adds a debug line
                        // for 401 and does nothing more for 404 or any other code.
                        failed?.Invoke(model);
                        switch ((HttpStatusCode)model.Code)
                        {
                            case HttpStatusCode.NotFound:
                                break;
                            case HttpStatusCode.Unauthorized:
                                Debug.WriteLine("未授权");
                                break;
                            default:
                                break;

                        }
                    }
                });

            }
            catch (HttpRequestException http)
            {
                client.Dispose();
                Debug.WriteLine(http);
                Debug.WriteLine($"状态码 = {http.GetHashCode()}");
                failed?.Invoke(null);
            }
            catch (Exception ex)
            {
                client.Dispose();
                Debug.WriteLine(ex);
                failed?.Invoke(null);
            }
        }
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="url"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TResult Post<TEntity, TResult>(string url, TEntity entity)
        {
            // Sends entity as a UTF-8 JSON body. A non-2xx status makes EnsureSuccessStatusCode
            // throw, and the catch turns that into default(TResult).
            using (var client = new HttpClient())
            {
                try
                {
                    var content = JsonConvert.SerializeObject(entity);
                    Debug.WriteLine(content);
                    var responseMessage = client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json")).Result;
                    responseMessage.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<TResult>(responseMessage.Content.ReadAsStringAsync().Result);
                }
                catch (HttpRequestException http)
                {
                    Debug.WriteLine(http);
                    // Both catch blocks return default(TResult), so a reference TResult comes back
                    // null and a value type comes back zeroed.
                    return default(TResult);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                    return default(TResult);
                }
            }
        }
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="url"></param>
        /// <param name="formData"></param>
        /// <returns></returns>
        public TResult Post<TResult>(string url,Dictionary<string,string> formData)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // Sends formData URL-encoded rather than as JSON, and only the response is
                    // parsed as JSON.
                    var responseMessage = client.PostAsync(url, new FormUrlEncodedContent(formData)).Result;
                    responseMessage.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<TResult>(responseMessage.Content.ReadAsStringAsync().Result);
                }
                catch (HttpRequestException http)
                {
                    Debug.WriteLine(http);
                    return default(TResult);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                    return default(TResult);
                }
            }
        }
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="url"></param>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public TResult Post<TResult>(string url, string base64String)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // The string is sent as its UTF-8 bytes in a raw stream body, and no
                    // Content-Type header is set on it.
                    var bytes = Encoding.UTF8.GetBytes(base64String);
                    var stream = new MemoryStream(bytes);
                    var Content = new StreamContent(stream);
                    var responseMessage = client.PostAsync(url, Content).Result;
                    responseMessage.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<TResult>(responseMessage.Content.ReadAsStringAsync().Result);
                }
                catch (HttpRequestException http)
                {
                    Debug.WriteLine(http);
                    return default(TResult);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                    return default(TResult);
                }
            }
        }

        public TResult Get<TResult>(string url, Dictionary<string, object> param)
        {
            // Builds the full URL from url and param with StringBuildUrl.BuildUrl, then delegates
            // to the single-argument Get.
            return Get<TResult>(StringBuildUrl.BuildUrl(url, param));
        }
        public TResult Get<TResult>(string url)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // Blocking GET. A non-2xx status throws inside the try and yields
                    // default(TResult).
                    var responseMessage = client.GetAsync(url).Result;
                    responseMessage.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<TResult>(responseMessage.Content.ReadAsStringAsync().Result);
                }
                catch (HttpRequestException http)
                {
                    Debug.WriteLine(http);
                    return default(TResult);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                    return default(TResult);
                }
            }
        }
        public TResult PostUpLoadFile<TResult>(
            string url, byte[] bytes)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // Posts the bytes as they are, with no Content-Type header, and parses the
                    // reply as JSON like the other helpers.
                    var content = new ByteArrayContent(bytes);
                    var responseMessage = client.PostAsync(url, content).Result;
                    responseMessage.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<TResult>(responseMessage.Content.ReadAsStringAsync().Result);
                }
                catch (HttpRequestException http)
                {
                    Debug.WriteLine(http);
                    return default(TResult);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                    return default(TResult);
                }
            }
        }
    }
}
