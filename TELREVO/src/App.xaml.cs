/*
 * Chooses the app's first page and checks the server for a newer version. On construction, a
 * version stored under a key is compared with the device's current version. If they differ, or
 * none is stored, a platform-specific guide page is shown; otherwise MainPage is shown inside a
 * navigation page. OnStart and OnResume run an update check, guarded by isExcute so only one runs
 * at a time. A newer server version leads to a forced or optional prompt, and GoToUpdate then
 * opens the iOS link or downloads the Android APK with a progress display.
 */
using System;
using Framework.Extensions;
using TELREVO.Enum;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TELREVO.Utils;
using TELREVO.Model;
using Framework.Services;
using Newtonsoft.Json;
using TELREVO.Config;
using Framework.Manager;  

namespace TELREVO
{
	public partial class App : Application
	{
		/// <summary>
		/// Set true when an update check begins and cleared on the main thread once the prompt
		/// logic finishes, so a start or resume during a pending check does not start another.
		/// </summary>
		private bool isExcute = false;

		public App()
		{
			InitializeComponent();

			//判断是否第一次启动当前版本的应用
            if (IsFirstOpenAPP())
            {
                if (Device.RuntimePlatform == "Android")
                {
                    MainPage = new GuideAndroidLoadingPage();
                }
                else
                {
                    MainPage = new GuideLoadingPage();
                }
            }
            else
            {
                // The navigation wrapper lets later pages be pushed; the guide pages are set
                // without one.
                NavigationPage nav = new NavigationPage(new MainPage());
                nav.BarTextColor = Color.Black;
                MainPage = nav;
            }

            //订单支付成功回掉
            var model = new JSCallBackModel();
            // Builds a successful ApplePurchase callback and only writes its JSON to debug output;
            // nothing is sent or stored.
            model.JSCallType = JSAPPCallType.ApplePurchase;
            model.Success();
            model.Message = "支付成功";
            System.Diagnostics.Debug.WriteLine("新订单，已支付");
            var content = JsonConvert.SerializeObject(model);
            System.Diagnostics.Debug.WriteLine(content);
		}

		protected override void OnStart()
		{
			// Handle when your app starts
			if (!isExcute) CheckIsNeedUpdataAsync(MainPage);
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		/// <summary>
		/// Checking again on every resume finds versions published while the app was in the
		/// background.
		/// </summary>
		protected override void OnResume()
		{
			// Handle when your app resumes
			if (!isExcute) CheckIsNeedUpdataAsync(MainPage);
		}

        /// <summary>
        /// 判断是否第一次启动当前版本的应用
        /// </summary>
        private bool IsFirstOpenAPP()
        {
            try
            {
                // The stored value is the last version launched, so an upgrade counts as a first
                // open again.
                string key = "FirstOpenAPP";
                var storageService = DependencyService.Get<IStorageService>();
                var DeviceInfoService = DependencyService.Get<IDeviceInfoServices>();
                string version = DeviceInfoService.CurrentVersion().Version;
                // Example: stored "1.0" and current "1.1" saves "1.1" and returns true; the next
                // launch with "1.1" returns false.
                if (storageService.Contains(key))
                {
                    string storageValue = storageService.Get<string>(key);
                    if (storageValue != version)
                    {
                        storageService.Save(key, version);
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    storageService.Save(key, version);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any storage or device-service failure falls back to the normal main page instead
                // of the guide.
                return false;
            }

        }

        private async void CheckIsNeedUpdataAsync(Page page) {
            try {
                isExcute = true;
                var request = new HttpRequest();
                var param = new Dictionary<string, string>();
                if (Device.RuntimePlatform == "iOS")
                {
                    param.Add("type", "20");
                }
                else {
                    param.Add("type", "30");
                }
                //获取版本信息
                var result = await System.Threading.Tasks.Task.Run<APIResult>(()=>request.Post<APIResult>(APIPath.CheckVersion, param));
                var model = JsonConvert.DeserializeObject<APPUpdateModel>(result.Data.ToString());
                var version = model.Version;
                double getVersion = model.Version.Replace(".", "").ToDouble();
                double currVersion = DefaultConfig.CurrentVersion.ToDouble();

                // The server version is recorded whether or not an update turns out to be needed.
                DefaultConfig.ServerVersion = model.Version;

                // Alerts must be shown on the UI thread.
                Device.BeginInvokeOnMainThread(async () => {
                    if (currVersion < getVersion) {
                        string NeedUpateKey = "NeedUpateVersion";
                        string localVersion = DependencyService.Get<IStorageService>().Get<string>(NeedUpateKey);
                        // A forced update is prompted on every check; an optional one is prompted
                        // only while its version differs from the one last recorded under
                        // NeedUpateKey.
                        if (version == localVersion)
                        {
                            //判断该版本是否为强制更新版本
                            if (model.ForceUpdate)
                            {
                                await page.DisplayAlert("提示", "有新版本发布了，为不影响使用，请前往更新！", "前往").ContinueWith((arg)=> {
                                    GoToUpdate(model);
                                });
                            }
                        }
                        else if (version != localVersion)
                        {
                            //判断该版本是否为强制更新版本
                            if (model.ForceUpdate)
                            {
                                await page.DisplayAlert("提示", "有新版本发布了，为不影响使用，请前往更新！", "前往").ContinueWith((arg) => {
                                    GoToUpdate(model);
                                });
                            }
                            else
                            {
                                await page.DisplayAlert("提示", "有新版本发布了，是否前往更新？", "前往", "取消").ContinueWith((arg) =>
                                {
                                    // Result is true only when the accept button was tapped.
                                    if (arg.Result)
                                    {
                                        GoToUpdate(model);
                                    }
                                });

                            }
                        }
                        //把该版本信息记录提示过
                        DependencyService.Get<IStorageService>().Save(NeedUpateKey, model.Version);
                    }
                    // Cleared only after the alert has been awaited, so a resume while the prompt
                    // is showing skips a new check.
                    isExcute = false;
                });

            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// 到更新页面
        /// </summary>
        /// <param name="model"></param>
        private void GoToUpdate(APPUpdateModel model) {
            // DisplayAlert continuations are not guaranteed to run on the UI thread, so the
            // platform actions are marshalled back to it.
            Device.BeginInvokeOnMainThread(()=> {
                switch (Device.RuntimePlatform)
                {
                    case "iOS":
                        DependencyService.Get<IDeviceInfoServices>().OpenUrl(model.IosDownUrl);
                        break;
                    case "Android":

                        string fileName = "telrevo.apk";
                        // The download callback reports progress, which is echoed to debug output
                        // and shown in the HUD as a percentage; the cast to int before float
                        // assumes a numeric progress value.
                        DownLoadFileManager.DownLoadAndroidAPK(model.AndroidDownUrl, fileName, (obj) =>
                        {

                            System.Diagnostics.Debug.WriteLine("下载进度 = " + obj);

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyService.Get<IProgressHUD>().show("下载进度 " + obj + "%", (float)(int)obj);

                            });

                        });

                        break;
                }
            });

        }
	}
}
