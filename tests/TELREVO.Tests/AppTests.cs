/*
 * Boots the app on the test phone through TestPhone and checks what it does without a back end:
 * the first-run guide, bridge calls answered through APPCallBack, the iOS masks and status bar,
 * recording, the Android back key, the profile top bar, the guide dots and saved pay orders. Each
 * test drives the phone with typed commands such as js, link, back, swipe or tap. It then reads
 * either the lines the phone printed or the Xamarin.Forms page tree. A bridge call is a JSON
 * object whose JSCallType picks the job, and in these tests the answer repeats that JSCallType
 * next to a Code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Framework.Services;
using PhoneHost;
using TELREVO.Control;
using TELREVO.View;
using Xamarin.Forms;
using Xunit;

namespace TELREVO.Tests
{
    /// <summary>The app's jobs that need no server, run on the stand-in phone.</summary>
    public class AppTests
    {
        /// <summary>
        /// Android and iOS expect different guide page types, so each platform runs with its own.
        /// </summary>
        [Theory]
        [InlineData("Android", typeof(GuideAndroidLoadingPage))]
        [InlineData("iOS", typeof(GuideLoadingPage))]
        public void GuideShowsOnFirstRunOfEachVersionOnly(string platform, Type guide)
        {
            // All three boots share one data folder, so the second boot sees that the first run of
            // 1.0.0 already happened and goes straight to MainPage inside a NavigationPage.
            string data = TestPhone.NewFolder();
            using (Phone first = TestPhone.Boot(platform, "1.0.0", data))
                Assert.IsType(guide, first.App.MainPage);
            using (Phone again = TestPhone.Boot(platform, "1.0.0", data))
                Assert.IsType<MainPage>(((NavigationPage)again.App.MainPage).CurrentPage);
            // A new version string counts as a new first run and shows the guide again.
            using (Phone updated = TestPhone.Boot(platform, "1.1.0", data))
                Assert.IsType(guide, updated.App.MainPage);
        }

        [Fact]
        public void ShareSendsTheLinkToWeChatAndAnswersItsResult()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // JSCallType 1 shares, and type 1 in Data must go to the Timeline with the app icon as
            // the image.
            var answer = phone.Answer("{\"JSCallType\":1,\"Data\":{\"title\":\"标题\",\"description\":\"描述\",\"webPageUrl\":\"http://portal.example/s\",\"type\":1}}");

            Assert.Contains(phone.Lines, l => l == "[wechat] share to Timeline: 标题 | 描述 | http://portal.example/s | img icon");
            // The answer carries the shared URL back as its Data.
            Assert.Equal((1, 1, "http://portal.example/s"), ((int)answer["JSCallType"], (int)answer["Code"], (string)answer["Data"]));
        }

        [Fact]
        public void ClearCacheEmptiesTheWebCacheAndAnswersSuccess()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // JSCallType 4 clears the web cache, and the printed count is one page after a boot
            // into MainPage.
            var answer = phone.Answer("{\"JSCallType\":4}");

            Assert.Contains(phone.Lines, l => l == "[web] cache cleared (1 pages)");
            Assert.Equal((4, 1), ((int)answer["JSCallType"], (int)answer["Code"]));
        }

        [Fact]
        public void MaskCoversTheBarsOnIosAndFullScreenMaskTurnsTheStatusBarLight()
        {
            using Phone phone = TestPhone.BootIntoMainPage("iOS", "375x812");
            // After the guide, MainPage sits last on the modal stack rather than being the app's
            // MainPage.
            var page = (MainPage)phone.App.MainPage.Navigation.ModalStack.Last();
            // Each mask shows up as a Label inside the TobBarView, so counting those Labels tells
            // whether a mask is up.
            int Masks() => page.Descendants().OfType<TobBarView>().Single().Descendants().OfType<Label>().Count();

            // JSCallType 7 with Type 1 shows the bar mask without touching the status bar, and
            // JSCallType 8 with the same Type removes it.
            phone.Execute("js {\"JSCallType\":7,\"Data\":{\"Type\":1}}");
            Assert.Equal(1, Masks());
            Assert.DoesNotContain(phone.Lines, l => l.StartsWith("[status bar]"));
            phone.Execute("js {\"JSCallType\":8,\"Data\":{\"Type\":1}}");
            Assert.Equal(0, Masks());

            // Type 2 is the full-screen mask. It turns the status bar text light and paints the
            // Label of the bottom view black, and removing it turns the text dark and leaves no
            // mask Label.
            phone.Run("js {\"JSCallType\":7,\"Data\":{\"Type\":2}}", "[status bar] light text");
            Assert.Equal(Color.Black, page.Descendants().OfType<iPhoneXBottomView>().Single().Descendants().OfType<Label>().Single().BackgroundColor);
            phone.Run("js {\"JSCallType\":8,\"Data\":{\"Type\":2}}", "[status bar] dark text");
            Assert.Equal(0, Masks());
        }

        [Fact]
        public void RecordingAnswersOnStopAndTooShortOneOnlyToasts()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // Stopping right after starting gives a recording too short to keep, so within half a
            // second only the toast prints and no APPCallBack answer is sent.
            phone.Execute("js {\"JSCallType\":9,\"Data\":{\"Type\":1}}");
            phone.Execute("js {\"JSCallType\":9,\"Data\":{\"Type\":2}}");
            string[] shortStop = phone.Settle(0.5);
            Assert.Contains("[toast] 录音时间太短", shortStop);
            Assert.DoesNotContain(shortStop, l => l.Contains("APPCallBack"));

            phone.Execute("js {\"JSCallType\":9,\"Data\":{\"Type\":1}}");
            // Settling 1.3 seconds makes the recording long enough, and stopping it then answers
            // with Code 1.
            phone.Settle(1.3);
            var answer = phone.Answer("{\"JSCallType\":9,\"Data\":{\"Type\":2}}");
            Assert.Equal((9, 1), ((int)answer["JSCallType"], (int)answer["Code"]));
            string saved = phone.Lines.Last(l => l.StartsWith("[recorder] saved record_"));
            // The duration is the text after the last '(' up to the next space, parsed with the
            // invariant culture so a dot decimal reads the same under any locale; a line ending in
            // (1.31 s) would give 1.31.
            double seconds = double.Parse(saved.Substring(saved.LastIndexOf('(') + 1).Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(seconds, 1.2, 3);
        }

        [Fact]
        public void ApplePurchaseIsAnsweredUnpaid()
        {
            using Phone phone = TestPhone.BootIntoMainPage("iOS");
            // JSCallType 10 buys through StoreKit with a product id built from Price (12 gives
            // com.telrevo.app.12), and an unpaid purchase answers Code 0.
            var answer = phone.Answer("{\"JSCallType\":10,\"Data\":{\"OrderId\":\"o1\",\"Price\":12}}");

            Assert.Contains("[storekit] buy com.telrevo.app.12 for order o1", phone.Lines);
            Assert.Equal((10, 0), ((int)answer["JSCallType"], (int)answer["Code"]));
        }

        [Fact]
        public void AndroidBackKeyTakesTheWebViewBack()
        {
            using Phone phone = TestPhone.BootIntoMainPage();
            // A link loads the page and, once the loop settles, becomes
            // Config.DefaultConfig.TmpWebURL.
            phone.Run("link http://portal.example/order", "[web] load http://portal.example/order");
            phone.Settle();
            Assert.Equal("http://portal.example/order", Config.DefaultConfig.TmpWebURL);

            // The back key steps the web view back to the start page from its cache, and TmpWebURL
            // follows it.
            phone.Run("back", "[web] load (cached) http://portal.example/");
            phone.Settle();
            Assert.Equal("http://portal.example/", Config.DefaultConfig.TmpWebURL);
        }

        [Fact]
        public void MyPageTopBarTurnsOrangeOnlyOnTheProfilePage()
        {
            using Phone phone = TestPhone.BootIntoMainPage("iOS");
            // The profile address turns the top bar orange (255, 133, 64), and a link to Home
            // turns it white again.
            phone.Run("open MyPage http://test12.example/My/Index", "[screen] MyPage");
            phone.Settle();
            // The bar is fetched only once, so the same TobBarView instance must be recoloured
            // rather than replaced.
            TobBarView bar = phone.App.MainPage.Navigation.ModalStack.Last().Descendants().OfType<TobBarView>().Single();
            Assert.Equal(Color.FromRgb(255, 133, 64), bar.BackgroundColor);

            phone.Execute("link http://test12.example/Home");
            phone.Settle();
            Assert.Equal(Color.White, bar.BackgroundColor);
        }

        [Fact]
        public void IosGuideDotsFollowTheScroll()
        {
            using Phone phone = TestPhone.Boot("iOS");
            // Booting without passing the guide leaves the iOS guide as the MainPage, and its
            // Buttons are the dots.
            var dots = phone.App.MainPage.Descendants().OfType<GuidePageView>().Single().Descendants().OfType<Button>().ToList();

            phone.Execute("swipe 2");
            // After swiping to page 2, only the dot at index 2 of the four has the highlight
            // colour (251, 133, 53).
            Assert.Equal(new[] { false, false, true, false }, dots.Select(d => d.BackgroundColor == Color.FromRgb(251, 133, 53)));
        }

        [Fact]
        public void PendingPayOrdersSurviveARestart()
        {
            // The order saved during the first boot must be read back during the second boot from
            // the shared folder, through IStorageService under LocalStorePayControl.Key.
            string data = TestPhone.NewFolder();
            using (TestPhone.Boot(data: data))
                LocalStorePayControl.SaveOrder("order-1");
            using (TestPhone.Boot(data: data))
                Assert.Contains("order-1", DependencyService.Get<IStorageService>().Get<List<string>>(LocalStorePayControl.Key));
        }
    }
}
