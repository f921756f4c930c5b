// Stand-in servers (neither the app's real back end nor WeChat's): a loopback web host answering what the
// app calls, each answer computed from the request and the options the servers were started with.
//   {ServerURL}     app back end: AppInterface/VersionInfo, AppInterface/InitPayInfo, PayCallback/ApplePay,
//                   upload/image, upload/record, files/{name}, download/telrevo.apk
//   {WeChatAPIURL}  WeChat web API: sns/oauth2/access_token, sns/userinfo, and stand-in/authorize, where
//                   the phone's WeChat login stand-in gets the one-time code a real WeChat app would
//   {WeChatPayURL}  WeChat pay: pay/unifiedorder
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Framework.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Servers
{
    public class ServerOptions
    {
        /// <summary>The newest release, whether it must be installed, and where it is downloaded.</summary>
        public string LatestVersion = "1.0.0";
        public bool ForceUpdate;
        public string IosDownUrl = "itms-apps://apps.apple.com/app/telrevo";
        /// <summary>Default: this server's own download/telrevo.apk.</summary>
        public string AndroidDownUrl;

        /// <summary>Shared with the app: the pay request sign token and the public key pay data is encrypted with (default: MainPage's).</summary>
        public string SignToken = "YOUR_SIGN_TOKEN";
        public string PublicKeyXml = "<RSAKeyValue><Modulus>uHHtXvzrDgUcYibjAzkN9XxN/0kLYcUUCAeoGh739lrRoDQO4dNHzUVfCWDTKm15ijGYpFkEmLmPgfTYRh7v8UAG/cof3IRIOUymCKQ9Yb+6H5rPnD7qdtlfBtGoAhDWHkAiplkGfoc8s3lgYGcWOmXJG2ngCXzsb3/x0QtUdO0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>The WeChat app registered for login, and the merchant key pay requests are signed with.</summary>
        public string AppId = "YOUR_WECHAT_APP_ID";
        public string AppSecret = "YOUR_WECHAT_APP_SECRET";
        public string MerchantKey = "YOUR_TEST_PAY_KEY";
    }

    public sealed class StandInServers : IAsyncDisposable
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = null, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly WebApplication web;
        readonly Action<string> log;
        readonly ConcurrentDictionary<string, byte[]> files = new ConcurrentDictionary<string, byte[]>();
        readonly ConcurrentDictionary<string, bool> codes = new ConcurrentDictionary<string, bool>();
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        public ServerOptions Options { get; set; }
        public string ServerURL { get; private set; }
        public string WeChatAPIURL => ServerURL + "weixin/";
        public string WeChatPayURL => ServerURL + "weixin-pay/";

        /// <summary>Status of each Apple order the app reported.</summary>
        public ConcurrentDictionary<string, int> OrderStatus { get; } = new ConcurrentDictionary<string, int>();

        StandInServers(ServerOptions options, int port, Action<string> log)
        {
            Options = options;
            this.log = log;
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            web = builder.Build();
            web.MapPost("/AppInterface/VersionInfo", VersionInfo);
            web.MapPost("/AppInterface/InitPayInfo", InitPayInfo);
            web.MapPost("/PayCallback/ApplePay", ApplePay);
            web.MapPost("/upload/image", UploadImage);
            web.MapPost("/upload/record", UploadRecord);
            web.MapGet("/files/{name}", (string name) => files.TryGetValue(name, out byte[] bytes) ? Results.Bytes(bytes) : Results.NotFound());
            web.MapGet("/download/telrevo.apk", () => Results.Bytes(Apk(), "application/vnd.android.package-archive"));
            web.MapGet("/weixin/stand-in/authorize", Authorize);
            web.MapGet("/weixin/sns/oauth2/access_token", AccessToken);
            web.MapGet("/weixin/sns/userinfo", UserInfo);
            web.MapPost("/weixin-pay/pay/unifiedorder", UnifiedOrder);
        }

        /// <summary>Starts on 127.0.0.1; port 0 takes a free one.</summary>
        public static async Task<StandInServers> StartAsync(ServerOptions options, int port, Action<string> log)
        {
            var servers = new StandInServers(options, port, log);
            await servers.web.StartAsync();
            string address = servers.web.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            servers.ServerURL = address.TrimEnd('/') + "/";
            return servers;
        }

        public async ValueTask DisposeAsync() => await web.DisposeAsync();

        static IResult Answer(bool success, string message, object data) => Results.Json(new { IsSuccess = success, Message = message, Data = data }, Json);

        static string Hash(string text, int length) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant().Substring(0, length);

        async Task<IResult> VersionInfo(HttpRequest request)
        {
            string type = (await request.ReadFormAsync())["type"];
            log($"[server] VersionInfo type {type}: latest {Options.LatestVersion}{(Options.ForceUpdate ? " (forced)" : "")}");
            if (type != "20" && type != "30")
                return Answer(false, "未知的平台 " + type, null);
            return Answer(true, "SUCCESS", new
            {
                Version = Options.LatestVersion,
                ForceUpdate = Options.ForceUpdate,
                IosDownUrl = type == "20" ? Options.IosDownUrl : null,
                AndroidDownUrl = type == "30" ? Options.AndroidDownUrl ?? ServerURL + "download/telrevo.apk" : null
            });
        }

        byte[] Apk() => Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("stand-in installer of version " + Options.LatestVersion + "\n", 2000)));

        async Task<IResult> InitPayInfo(HttpRequest request)
        {
            IFormCollection form = await request.ReadFormAsync();
            var fields = new SortedDictionary<string, object>(form.Where(f => f.Key != "Sign").ToDictionary(f => f.Key, f => (object)f.Value.ToString()));
            string order = form["OrderId"];
            if (form["Sign"] != SignTool.Sign(fields, Options.SignToken))
            {
                log($"[server] InitPayInfo order {order}: wrong sign");
                return Answer(false, "签名错误", order);
            }
            int.TryParse(form["PayId"], out int fee);
            string payReturn = JsonSerializer.Serialize(new
            {
                Prepay_id = "wx" + Hash(order + form["TimeStamp"], 28),
                TotalFee = fee,
                SendString = $"out_trade_no=\"{order}\"&subject=\"{form["PayId"]}\"&total_fee=\"{fee * 0.01:0.##}\""
            }, Json);
            log($"[server] InitPayInfo order {order}, pay type {form["Type"]}: {payReturn}");
            return Answer(true, "SUCCESS", Encrypt(payReturn));
        }

        /// <summary>RSA PKCS#1 v1.5 with the app's public key, block by block, as base64.</summary>
        string Encrypt(string text)
        {
            using RSA rsa = RSA.Create();
            rsa.FromXmlString(Options.PublicKeyXml);
            byte[] plain = Encoding.UTF8.GetBytes(text);
            int block = rsa.KeySize / 8 - 11;
            byte[] cipher = plain.Chunk(block).SelectMany(part => rsa.Encrypt(part, RSAEncryptionPadding.Pkcs1)).ToArray();
            return Convert.ToBase64String(cipher);
        }

        async Task<IResult> ApplePay(HttpRequest request)
        {
            JsonElement body = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
            string order = body.GetProperty("OrderId").GetString();
            int status = body.GetProperty("Status").GetInt32();
            OrderStatus[order] = status;
            log($"[server] ApplePay order {order} status {status}");
            return Answer(true, "SUCCESS", order);
        }

        async Task<IResult> UploadImage(HttpRequest request)
        {
            JsonElement body = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
            var images = new List<object>();
            foreach (JsonElement item in body.EnumerateArray())
            {
                byte[] bytes = Convert.FromBase64String(item.GetProperty("Data").GetString());
                (int width, int height)? size = ImageSize(bytes);
                if (size == null)
                    return Answer(false, "不是图片", null);
                string name = Hash(Convert.ToBase64String(bytes), 16) + (bytes[0] == 0x89 ? ".png" : ".jpg");
                files[name] = bytes;
                images.Add(new { Url = ServerURL + "files/" + name, Width = size.Value.width, Height = size.Value.height });
            }
            log($"[server] upload/image: {images.Count} image(s)");
            return Answer(true, "SUCCESS", images);
        }

        /// <summary>Width and height from a PNG's IHDR or a JPEG's start-of-frame; null when neither.</summary>
        static (int, int)? ImageSize(byte[] b)
        {
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return null;
            for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + ((b[i + 2] << 8) | b[i + 3]))
            {
                if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC3)
                    return ((b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6]);
            }
            return null;
        }

        async Task<IResult> UploadRecord(HttpRequest request)
        {
            JsonElement body = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
            byte[] bytes = body.GetProperty("Bytes").GetBytesFromBase64();
            int seconds = body.GetProperty("Second").GetInt32();
            if (bytes.Length == 0)
                return Answer(false, "录音为空", null);
            string name = "record-" + Hash(Convert.ToBase64String(bytes) + seconds, 16) + ".wav";
            files[name] = bytes;
            log($"[server] upload/record: {bytes.Length} bytes, {seconds} s, reply to {body.GetProperty("ParentId")}");
            return Answer(true, "SUCCESS", ServerURL + "files/" + name);
        }

        string Authorize()
        {
            string code = Guid.NewGuid().ToString("N");
            // Codes stay valid until one exchange removes them, with no time limit, unlike
            // WeChat's short-lived codes.
            codes[code] = true;
            return code;
        }

        IResult AccessToken(string appid, string secret, string code)
        {
            object answer;
            // A wrong appid also gets 40125 here, where WeChat answers 40013 for an invalid appid;
            // grant_type is not read at all.
            if (appid != Options.AppId || secret != Options.AppSecret)
                answer = new { errcode = 40125, errmsg = "invalid appid or appsecret" };
            else if (string.IsNullOrEmpty(code) || !codes.TryRemove(code, out _))
                answer = new { errcode = 40029, errmsg = "invalid code" };
            else
            {
                string token = "at" + Hash("token" + code, 30), openid = "o" + Hash("openid" + code, 27);
                tokens[token] = openid;
                // Reports 7200 seconds, but a token stays valid as long as the server runs, and no
                // refresh_token is given, unlike WeChat's answer.
                answer = new { access_token = token, expires_in = 7200, openid = openid, scope = "snsapi_userinfo" };
            }
            log("[server] sns/oauth2/access_token: " + JsonSerializer.Serialize(answer));
            return Results.Json(answer);
        }

        IResult UserInfo(string access_token, string openid)
        {
            // Any token this server issued is accepted if it was issued for this openid; the lang
            // parameter WeChat takes is ignored.
            if (access_token == null || !tokens.TryGetValue(access_token, out string owner) || owner != openid)
                return Results.Json(new { errcode = 40001, errmsg = "invalid access_token" });
            // The profile is fixed apart from the openid: the nickname takes openid characters 1
            // to 6, sex is 1 or 2 by the parity of the character code at index 1 (hex digit 'a',
            // code 97, gives 97 % 2 + 1 = 2), and unionid is always sent, where WeChat sends it
            // only when the app is bound to an open platform account.
            return Results.Json(new
            {
                openid,
                nickname = "微信用户" + openid.Substring(1, 6),
                sex = openid[1] % 2 + 1,
                language = "zh_CN",
                city = "Shenzhen",
                province = "Guangdong",
                country = "CN",
                headimgurl = ServerURL + "files/" + openid + ".png",
                privilege = new string[0],
                unionid = "u" + Hash("union" + openid, 27)
            });
        }

        async Task<IResult> UnifiedOrder(HttpRequest request)
        {
            XElement xml = await XElement.LoadAsync(request.Body, LoadOptions.None, default);
            var fields = new SortedDictionary<string, object>(xml.Elements().Where(e => e.Name != "sign").ToDictionary(e => e.Name.LocalName, e => (object)e.Value));
            var answer = new SortedDictionary<string, object> { { "return_code", "SUCCESS" } };
            // Only the sign is checked; WeChat also refuses requests missing required fields such
            // as total_fee or notify_url, and none of those are looked at here.
            if ((string)xml.Element("sign") != SignTool.Sign(fields, Options.MerchantKey))
            {
                answer["return_code"] = "FAIL";
                answer["return_msg"] = "签名错误";
            }
            else
            {
                answer["return_msg"] = "OK";
                answer["result_code"] = "SUCCESS";
                answer["appid"] = fields.GetValueOrDefault("appid");
                answer["mch_id"] = fields.GetValueOrDefault("mch_id");
                // The nonce and prepay id are hashes of the request's nonce_str and out_trade_no,
                // so the same order number always gets the same prepay id, and the nonce is not
                // random as WeChat's is.
                answer["nonce_str"] = Hash("nonce" + fields.GetValueOrDefault("nonce_str"), 16);
                answer["prepay_id"] = "wx" + Hash("prepay" + fields.GetValueOrDefault("out_trade_no"), 28);
                answer["trade_type"] = fields.GetValueOrDefault("trade_type");
                answer["sign"] = SignTool.Sign(answer, Options.MerchantKey);
            }
            log($"[server] pay/unifiedorder {fields.GetValueOrDefault("out_trade_no")} of {fields.GetValueOrDefault("total_fee")}: {answer["return_code"]} {answer["return_msg"]}");
            return Results.Text(new XElement("xml", answer.Select(a => new XElement(a.Key, a.Value))).ToString(SaveOptions.DisableFormatting), "application/xml");
        }
    }
}
