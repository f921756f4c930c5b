/*
 * Runs the jobs that go over HTTP against the test servers from TestPhone.Servers: version checks,
 * WeChat login, photo and recording uploads, Apple, Alipay and WeChat payments, and RSA
 * decryption. Several tests change TestPhone.Servers.Options partway through, such as the app
 * secret, sign token or merchant key, so that the next answer from the server fails. They then
 * check that the app passes the error on. Lines the servers print appear among the phone's lines
 * with a [server] prefix, which is how tests see that a request arrived.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using PhoneHost;
using Servers;
using TELREVO.Services;
using Xamarin.Forms;
using Xunit;

namespace TELREVO.Tests
{
    /// <summary>The jobs that talk to the back end and WeChat, against the stand-in servers.</summary>
    public class ServerJobTests
    {
        /// <summary>
        /// LatestVersion 1.1.0 is newer than the booted 1.0.0 and not forced, so the prompt offers
        /// two buttons.
        /// </summary>
        [Fact]
        public void NewerOptionalVersionPromptsOnceAndAndroidDownloadsIt()
        {
            string data = TestPhone.NewFolder();
            using Phone phone = TestPhone.Boot(data: data, server: new ServerOptions { LatestVersion = "1.1.0" });
            // The version check runs after boot, so the test waits up to ten seconds for any
            // alert.
            phone.WaitUntil(() => phone.Lines.Any(l => l.StartsWith("[alert]")), TimeSpan.FromSeconds(10));
            Assert.Contains("[alert] 提示: 有新版本发布了，是否前往更新？ [前往 / 取消]", phone.Lines);

            // Accepting on Android downloads the installer behind a progress HUD and writes it as
            // telrevo.apk in the data folder.
            phone.Run("alert accept", "[hud] show 下载进度 100% (100/100)");
            Assert.Contains("installer of version 1.1.0", File.ReadAllText(Path.Combine(data, "telrevo.apk")));

            // Resuming asks for the version again, as the VersionInfo line shows, but the optional
            // prompt does not come back, so only one alert line exists.
            phone.Execute("resume");
            Assert.Contains(phone.Settle(1), l => l.Contains("[server] VersionInfo type 30"));
            Assert.Single(phone.Lines, l => l.StartsWith("[alert]"));
        }

        /// <summary>
        /// ForceUpdate gives a one-button prompt. Accepting on iOS opens the store URL, and the
        /// forced prompt appears again after sleep and resume.
        /// </summary>
        [Fact]
        public void ForcedVersionPromptsEveryTimeAndIosOpensTheStore()
        {
            using Phone phone = TestPhone.Boot("iOS", server: new ServerOptions { LatestVersion = "2.0.0", ForceUpdate = true });
            phone.WaitUntil(() => phone.Lines.Any(l => l.StartsWith("[alert]")), TimeSpan.FromSeconds(10));
            phone.Run("alert accept", "[open url] itms-apps://apps.apple.com/app/telrevo");
            phone.Settle();

            phone.Execute("sleep");
            phone.Run("resume", "[alert] 提示: 有新版本发布了，为不影响使用，请前往更新！ [前往]");
        }

        [Fact]
        public void WeChatLoginAnswersTheUserOrTheErrorMessage()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // JSCallType 2 is WeChat login, and the answer Data carries the user whose openid
            // appears in the logged access token request.
            JObject answer = phone.Answer("{\"JSCallType\":2}");
            Assert.Equal((2, 1), ((int)answer["JSCallType"], (int)answer["Code"]));
            string openid = (string)answer["Data"]["openid"];
            Assert.Contains(phone.Lines, l => l.Contains("[server] sns/oauth2/access_token") && l.Contains(openid));
            // The expected nickname is the fixed prefix followed by the six openid characters
            // starting at index 1.
            Assert.Equal("微信用户" + openid.Substring(1, 6), (string)answer["Data"]["nickname"]);

            // A different AppSecret makes the token request fail, and the server's message then
            // comes back with Code 0 and null Data.
            TestPhone.Servers.Options.AppSecret = "another secret";
            answer = phone.Answer("{\"JSCallType\":2}");
            Assert.Equal((0, "invalid appid or appsecret"), ((int)answer["Code"], (string)answer["Message"]));
            Assert.Equal(JTokenType.Null, answer["Data"].Type);
        }

        /// <summary>
        /// Builds a 33-byte image header with the width in bytes 18 and 19 and the height in bytes
        /// 22 and 23, high byte first. For example, 640 gives 2 and 128, and 480 gives 1 and 224.
        /// Values above 65535 lose their upper bits.
        /// </summary>
        static byte[] Png(int width, int height)
        {
            var png = new byte[33];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
            png[18] = (byte)(width >> 8); png[19] = (byte)width;
            png[22] = (byte)(height >> 8); png[23] = (byte)height;
            return png;
        }

        [Fact]
        public void PhotosAreUploadedAndASingleOneAnswersWithItsBase64()
        {
            // Two images in different sizes go into the folder the phone picks photos from.
            string photos = TestPhone.NewFolder();
            Directory.CreateDirectory(photos);
            File.WriteAllBytes(Path.Combine(photos, "a.png"), Png(640, 480));
            File.WriteAllBytes(Path.Combine(photos, "b.png"), Png(300, 200));
            using Phone phone = TestPhone.BootIntoMainPage(photos: photos);
            string url = TestPhone.Servers.ServerURL + "upload/image";

            // Camera with IsCut 1 returns exactly one image with its size, the Base64 of its bytes
            // and the URL it was uploaded to, and fetching that URL must return the same bytes.
            JObject single = phone.Answer("{\"JSCallType\":3,\"Data\":{\"Type\":\"Camera\",\"Url\":\"" + url + "\",\"IsCut\":1}}");
            Assert.Equal(1, (int)single["Code"]);
            JToken image = single["Data"].Single();
            Assert.Equal((640, 480, Convert.ToBase64String(Png(640, 480))), ((int)image["Width"], (int)image["Height"], (string)image["Base64"]));
            Assert.Equal(Png(640, 480), new HttpClient().GetByteArrayAsync((string)image["Url"]).Result);

            // SelectMore returns every photo, here 300 wide before 640, and leaves Base64 null for
            // each.
            JObject more = phone.Answer("{\"JSCallType\":3,\"Data\":{\"Type\":\"SelectMore\",\"Url\":\"" + url + "\",\"MaxSelect\":5}}");
            Assert.Equal(new[] { 300, 640 }, more["Data"].Select(i => (int)i["Width"]));
            Assert.All(more["Data"], i => Assert.Equal(JTokenType.Null, i["Base64"].Type));
        }

        [Fact]
        public void RecordingIsUploadedAndItsFileRemoved()
        {
            string data = TestPhone.NewFolder();
            using Phone phone = TestPhone.BootIntoMainPage(data: data);
            // A recording of about 1.2 seconds is made and stopped, leaving one record_*.wav in
            // the data folder.
            phone.Execute("js {\"JSCallType\":9,\"Data\":{\"Type\":1}}");
            phone.Settle(1.2);
            phone.Answer("{\"JSCallType\":9,\"Data\":{\"Type\":2}}");
            byte[] recorded = File.ReadAllBytes(Directory.GetFiles(data, "record_*.wav").Single());

            // An upload (Type 3) answers with JSCallType 11. A path the server does not serve
            // gives Code 0 and leaves the file in place.
            JObject failed = phone.Answer("{\"JSCallType\":9,\"Data\":{\"Type\":3,\"Url\":\"" + TestPhone.Servers.ServerURL + "upload/nowhere\",\"IsUpLoad\":true}}");
            Assert.Equal((11, 0), ((int)failed["JSCallType"], (int)failed["Code"]));
            Assert.Single(Directory.GetFiles(data, "record_*.wav"));

            // A successful upload answers Code 1 with the stored file's URL, whose bytes equal the
            // recording. The server logs the byte count, 1 s and the ParentId, and the local file
            // is deleted.
            JObject answer = phone.Answer("{\"JSCallType\":9,\"Data\":{\"Type\":3,\"Url\":\"" + TestPhone.Servers.ServerURL + "upload/record\",\"IsUpLoad\":true,\"ParentId\":\"c7\",\"ReplyUser\":\"u7\"}}");
            Assert.Equal((11, 1), ((int)answer["JSCallType"], (int)answer["Code"]));
            Assert.Equal(recorded, new HttpClient().GetByteArrayAsync((string)answer["Data"]).Result);
            Assert.Contains(phone.Lines, l => l.StartsWith("[server] upload/record: " + recorded.Length + " bytes, 1 s, reply to c7"));
            Assert.Empty(Directory.GetFiles(data, "record_*.wav"));
        }

        [Fact]
        public void AsyncPostCallsFailedWhenTheServerCannotBeReached()
        {
            // Port 0 makes the OS pick a free port, and stopping the listener right away leaves
            // nothing listening there, so the POST cannot connect.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var called = new System.Threading.ManualResetEventSlim();
            // The last argument is the failure callback, and the test waits up to twenty seconds
            // for it.
            TELREVO.Utils.HttpRequest.AsyncPost<string, string>("http://127.0.0.1:" + port + "/", "x", _ => { }, _ => called.Set());
            Assert.True(called.Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void PaidApplePurchaseReportsTheOrderPaidToTheServer()
        {
            using Phone phone = TestPhone.BootIntoMainPage("iOS");
            ((ApplePurchase)DependencyService.Get<IApplePurchase>()).Paid = true;

            // With the purchase marked paid, the answer reports success. The app then reports the
            // order to the server, which may land after the answer, hence the wait for status 1.
            JObject answer = phone.Answer("{\"JSCallType\":10,\"Data\":{\"OrderId\":\"paid-1\",\"Price\":50}}");
            Assert.Equal((1, "支付成功"), ((int)answer["Code"], (string)answer["Message"]));
            phone.WaitUntil(() => TestPhone.Servers.OrderStatus.ContainsKey("paid-1"), TimeSpan.FromSeconds(5));
            Assert.Equal(1, TestPhone.Servers.OrderStatus["paid-1"]);
        }

        [Fact]
        public void BothPayDecryptsWithTheStartsKeyPairAndReachesThePaySdks()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            ((AliPay)DependencyService.Get<IAliPayServices>()).Paid = true;

            // JSCallType 5 with Type 2 pays through Alipay. The order comes back readable with the
            // private key TestPhone hands the app, and with AliPay marked paid the answer carries
            // the OrderId.
            JObject answer = phone.Answer("{\"JSCallType\":5,\"Data\":{\"PayId\":\"600\",\"Type\":2,\"PayLogsType\":1,\"OrderId\":\"bp-2\"}}");
            Assert.Contains(phone.Lines, l => l.StartsWith("[alipay] pay out_trade_no=\"bp-2\"&"));
            Assert.Equal((5, 1, "支付成功", "bp-2"), ((int)answer["JSCallType"], (int)answer["Code"], (string)answer["Message"], (string)answer["Data"]));

            // Type 1 goes to WeChat pay. It is unpaid by default, so the answer has Code 0 and the
            // prepay id, starting with wx, as Data, and the same id shows in the WeChat pay line.
            const string weChatPay = "{\"JSCallType\":5,\"Data\":{\"PayId\":\"1200\",\"Type\":1,\"PayLogsType\":1,\"OrderId\":\"bp-1\"}}";
            answer = phone.Answer(weChatPay);
            Assert.Equal((0, "用户未支付"), ((int)answer["Code"], (string)answer["Message"]));
            Assert.StartsWith("wx", (string)answer["Data"]);
            Assert.Contains(phone.Lines, l => l == "[wechat] pay " + (string)answer["Data"]);

            // Changing SignToken makes the same call end with Code 0 and the sign error message.
            TestPhone.Servers.Options.SignToken = "another token";
            answer = phone.Answer(weChatPay);
            Assert.Equal((0, "签名错误"), ((int)answer["Code"], (string)answer["Message"]));
        }

        [Fact]
        public void RsaDecryptsBlockByBlockOrSaysWhyNot()
        {
            using RSA rsa = RSA.Create(1024);
            // Eight copies of the JSON make the text span several blocks. It is cut into 117-byte
            // pieces, the most PKCS#1 v1.5 lets a 1024-bit key take (128 − 11), and each piece
            // becomes one 128-byte block, so decryption has to go block by block.
            string text = string.Concat(Enumerable.Repeat("{\"Prepay_id\":\"wx1\",\"SendString\":\"支付\"}", 8));
            byte[] cipher = Encoding.UTF8.GetBytes(text).Chunk(117).SelectMany(b => rsa.Encrypt(b, RSAEncryptionPadding.Pkcs1)).ToArray();
            var rsaService = new RSAVerifyServices();

            (bool, string) result = (false, null);
            // With the matching private key XML, the callback gets true and the whole text.
            rsaService.RSAVerify(Convert.ToBase64String(cipher), rsa.ToXmlString(true), null, (ok, plain) => result = (ok, plain));
            Assert.Equal((true, text), result);

            // With that key string, the callback gets false and a non-empty reason rather than an
            // exception.
            rsaService.RSAVerify(Convert.ToBase64String(cipher), "YOUR_RSA_PRIVATE_KEY_XML", null, (ok, reason) => result = (ok, reason));
            Assert.False(result.Item1);
            Assert.False(string.IsNullOrEmpty(result.Item2));
        }

        [Fact]
        public void TestPagePaysThroughTheUnifiedOrderAndIsAnsweredUnpaid()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // TestPage's btn1 sends the unified order to the test server, and success shows
            // SUCCESS OK followed by a WeChat pay call.
            phone.Run("open TestPage", "[screen] TestPage");
            phone.Run("tap btn1", "[server] pay/unifiedorder");
            Assert.Contains(phone.Lines, l => l.EndsWith("of 1: SUCCESS OK"));
            Assert.Contains(phone.Lines, l => l.StartsWith("[wechat] pay wx"));

            // A different MerchantKey makes the order come back as FAIL with the sign error, and
            // no second WeChat pay call follows.
            TestPhone.Servers.Options.MerchantKey = "another key";
            Assert.EndsWith("FAIL 签名错误", phone.Run("tap btn1", "[server] pay/unifiedorder"));
            Assert.Single(phone.Lines, l => l.StartsWith("[wechat] pay wx"));
        }
    }
}
