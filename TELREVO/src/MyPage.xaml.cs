/*
 * Hosts a web view in a grid with a progress bar, an iOS-only top bar and an error view that takes
 * the web view's place when the network drops or loading fails. Connectivity changes switch
 * between the two views. The isNeedReload flag is set on an offline appearance or on certain
 * navigation errors, and it makes the next reconnect reload the page once. URL loads recolour the
 * top bar, and on Android the back button steps the web view back.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using TELREVO.Config;
using Plugin.Connectivity;
using Framework.Controls;
using System.Diagnostics;
using Plugin.Connectivity.Abstractions;
using TELREVO.View;
using TELREVO.Services;
using Framework.WebView;

namespace TELREVO
{
	public partial class MyPage : ContentPage
	{
		private string WebUrl = "http://app.example/";
		public FormsWebView web = new FormsWebView();
      /// <summary>
      /// Set when the page appeared offline or a load failed, and cleared after the single reload
      /// it triggers.
      /// </summary>
      private bool isNeedReload = false;
        private PageErrorView errView;

		private TobBarView labTop = new TobBarView();

		public MyPage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			InitItems();
		}

		public MyPage(string url)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			WebUrl = url;
			InitItems();
		}

      	protected override void OnAppearing()
		{
            base.OnAppearing();

            // Checks only when the page appears; later drops are handled by the
            // ConnectivityChanged handler registered in InitItems.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Debug.WriteLine("无网络");
                errView.IsVisible = true;
                errView.IsHidden(false);
                errView.SetType(PageErrorType.NetWorkError);
                web.IsVisible = false;
                isNeedReload = true;
            }
		}

		private void InitItems() {

            // Each constructor call registers another handler on the shared connectivity instance.
            CrossConnectivity.Current.ConnectivityChanged += ((sender, e) => {

                Debug.WriteLine("是否连接 = " + e.IsConnected.ToString());

                if (e.IsConnected == false)
                {
                    Debug.WriteLine("未连接");
                    errView.IsVisible = true;
                    errView.IsHidden(false);
                    errView.SetType(PageErrorType.NetWorkError);
                    web.IsVisible = false;
                }
                else {
                    Debug.WriteLine("连接");

                    if (isNeedReload)
                    {
                        web.WebReload();
                        // Flipping a true flag resets it to false, so each outage causes only one
                        // reload.
                        isNeedReload = !isNeedReload;
                    }

                    errView.IsVisible = false;
                    errView.IsHidden(true);
                    web.IsVisible = true;
                }
			});

            ProgressBarView pro = new ProgressBarView();
            errView = new PageErrorView(web);
            errView.IsVisible = false;

            // Grid rows are: progress bar in row 0, top bar in row 1 on iOS only, error view in
            // row 2 and web view in row 3.
            rootGrid.Children.Add(errView, 0, 2);
            rootGrid.Children.Add(pro, 0, 0);

            switch (Device.RuntimePlatform)
            {
                case "iOS":
                    rootGrid.Children.Add(labTop, 0, 1);
                    break;
            }

            web.ContentType = WebViewContentType.Internet;
            web.Uri = WebUrl;

            // The bar update is posted to the main thread, so the thread the callback runs on does
            // not matter.
            web.ProgessCallBack((process) =>
			{
                Debug.WriteLine("加载进度 = " + process);
                Device.BeginInvokeOnMainThread(() =>
                {
                    pro.ProgessChange(process);
                });
             });

			rootGrid.Children.Add(web, 0, 3);

			// The top bar turns orange for the account index URL and any URL containing
			// ChangeuserInfo, and white for every other URL.
			web.loadUrlAction += (obj) => {
            Device.BeginInvokeOnMainThread(() =>
            {

                if (obj == "http://test12.example/My/Index" || obj.Contains("ChangeuserInfo"))
                {
                    labTop.BackgroundColor = Color.FromRgb(255, 133, 64);
                }
                else
                     labTop.BackgroundColor = Color.White;
             });
        };
          

       web.NavigationErrored += (eventObj) => {

                Debug.WriteLine(eventObj.Code+ eventObj.ErrorInfo);
            // Only codes -1009 and -1005 swap in the load error view; any other code leaves the
            // web view visible.
            if (eventObj.Code == -1009 || eventObj.Code == -1005) {
                errView.SetType(PageErrorType.WebLoadError);
                errView.IsVisible = true;
                errView.IsHidden(false);
                web.IsVisible = false;
                isNeedReload = true;
            }

            if (eventObj.Code == -6)
            {
            }
			};

            if (Device.RuntimePlatform == "Android")
            {
                // The callback's flag decides whether the web view goes back; false does nothing
                // here.
                DependencyService.Get<IAndroidBackPressedServices>().OnBackPressed((isBack) => {
                    if (isBack)
                    {
                        web.WebGoBack();
                    }
                });
            }
		}
	}
}
