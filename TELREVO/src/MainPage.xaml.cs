/*
 * Hosts a web page in a full-screen web view and connects it to native features. When offline, or
 * after certain navigation errors, the page hides the web view behind an error view, and it
 * reloads once when the connection returns. The page sends requests by calling "APPCall" with
 * JSON. RegisterCallback reads the JSCallType and sends each request to a handler that calls a
 * native service through DependencyService: share, WeChat login, camera and upload, payment,
 * masks, voice recording and Apple purchase. Each handler returns its result as JSON through
 * APPCallBack, which injects a script call into the page. The handlers share isNeedReload,
 * IsLoading, the static recording timer and count, and TmpRecordPath.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json;
using Framework.Services;
using TELREVO.Utils;
using System.Diagnostics;
using Framework.Utils;
using TELREVO.Model;
using System.Threading.Tasks;
using TELREVO.Config;
using TELREVO.Services;
using TELREVO.Enum;
using TELREVO.View;
using Framework.Controls;
using Framework.Extensions;
using Plugin.Connectivity;

namespace TELREVO
{	
	public partial class MainPage : ContentPage
	{
        /// <summary>
        /// 错误视图
        /// </summary>
        private PageErrorView errView;
        /// <summary>
        /// Start address given to web.Uri in InitItems. Changing it after the constructor has run
        /// does not reload the page.
        /// </summary>
        string WebUrl = "http://portal.example/";
        /// <summary>
        /// Set to true when the page appears offline or a listed navigation error occurs. The next
        /// reconnect reloads the web view once and clears the flag.
        /// </summary>
        bool isNeedReload = false;
        public FormsWebView web = new FormsWebView();
        /// <summary>
        /// Makes the progress HUD open only once per page load, however many progress values below
        /// 1 arrive.
        /// </summary>
        bool IsLoading = false;

		public MainPage()
		{
			// Must run first, because InitItems adds its views to rootGrid, which comes from the
			// XAML.
			InitializeComponent ();
            NavigationPage.SetHasNavigationBar(this, false);//隐藏掉导航栏
            // errView is created here, so OnAppearing and the connectivity handler can read it
            // only after this call.
            InitItems();
            this.BackgroundColor = Color.White;
        }

        /// <summary>
        /// 顶部栏
        /// </summary>
        TobBarView labTop = new TobBarView();
        /// <summary>
        /// Added to the grid only on iOS at a 375 by 812 screen, but Mask calls its Mask and
        /// RemoveMask on every call.
        /// </summary>
        iPhoneXBottomView bottom = new iPhoneXBottomView();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Checked each time the page appears. Only the offline case is handled here; returning
            // to the online layout is left to the ConnectivityChanged handler.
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

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitItems()
        {
            // Runs on every connectivity change. Going offline hides the web view and shows the
            // network error. Coming back online reloads only if isNeedReload was set, then shows
            // the web view again.
            CrossConnectivity.Current.ConnectivityChanged += (sender, e) =>
            {
                Debug.WriteLine("是否连接 = " + e.IsConnected);
                if (!e.IsConnected)
                {
                    Debug.WriteLine("未连接");
                    errView.IsVisible = true;
                    errView.IsHidden(false);
                    errView.SetType(PageErrorType.NetWorkError);
                    web.IsVisible = false;
                }
                else
                {
                    Debug.WriteLine("连接");
                    if (isNeedReload)
                    {
                        web.WebReload();
                        // Reached only when the flag is true, so this sets it back to false and a
                        // later reconnect does not reload again.
                        isNeedReload = !isNeedReload;
                    }
                    errView.IsVisible = false;
                    errView.IsHidden(true);
                    web.IsVisible = true;
                }
            };
            // The error view gets the web view so it can act on it. The grid rows are 1 top bar, 2
            // error view, 3 web view and 4 bottom view.
            errView = new PageErrorView(web);
            errView.IsVisible = false;
            rootGrid.Children.Add(errView, 0, 2);

            ProgressBarView progressbar = new ProgressBarView();
            // Only iOS gets the top bar, plus the bottom view at one screen size. On other
            // platforms, rows 1 and 4 stay empty.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    //ios
                    if (DefaultConfig.ScreenWidth == 375 && DefaultConfig.ScreenHeight == 812)
                    {
                        rootGrid.Children.Add(bottom, 0, 4);
                    }
                    rootGrid.Children.Add(labTop, 0, 1);
                    break;
                default:
                    break;
            }

            // Content type and address are set before the view is added to the grid.
            web.ContentType = Framework.WebView.WebViewContentType.Internet;
            web.Uri = WebUrl;
            // Progress below 1 means loading. For example, 0.2 then 0.7 opens the HUD once,
            // because IsLoading stops the second show. Then 1.0 closes it and resets the flag for
            // the next load.
            web.ProgessCallBack((double process) =>
            {
                Debug.WriteLine("加载进度 = " + process);
                // IsLoading and the HUD are changed on the main thread, so every update happens in
                // order on a single thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (process < 1)
                    {
                        if (!IsLoading)
                        {
                            IsLoading = true;
                            DependencyService.Get<IProgressHUD>().show("");
                        }
                    }
                    else
                    {
                        IsLoading = false;
                        DependencyService.Get<IProgressHUD>().dismiss();
                    }
                });
            });
            rootGrid.Children.Add(web, 0, 3);


            // Keeps the most recent URL the web view reports in DefaultConfig.TmpWebURL, which is
            // set on the main thread.
            web.loadUrlAction += (string obj) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DefaultConfig.TmpWebURL = obj;
                });
            };
            // Registers the "APPCall" bridge that every JavaScript request below goes through.
            RegisterCallback();
            web.NavigationErrored += (eventObj) =>
            {
                Debug.WriteLine(eventObj.Code + eventObj.ErrorInfo);
                // Only these two error codes switch to the load-error view and mark the page for
                // reload. Any other code is only logged.
                if (eventObj.Code == -1009 || eventObj.Code == -1005)
                {
                    errView.SetType(PageErrorType.WebLoadError);
                    errView.IsVisible = true;
                    errView.IsHidden(false);
                    web.IsVisible = false;
                    isNeedReload = true;
                }
            };

            if (Device.RuntimePlatform == Device.Android)
            {
                //android返回键
                DependencyService.Get<IAndroidBackPressedServices>().OnBackPressed((bool isBack) =>
                {
                    // The service reports whether the back press should go to the web view. When
                    // isBack is false, nothing happens here.
                    if (isBack)
                    {
                        web.WebGoBack();
                    }
                }); 
            }
        }

        /// <summary>
        /// 放这个js回调函数，以x分割
        /// </summary>
        /// <param name="json"></param>
        private void APPCallBack(string json)
        {
            // Every handler sends its result to the page through this method.
            Debug.WriteLine(json);
            // Injection runs on the main thread, so callers from background service callbacks can
            // use this method directly.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Backslashes are escaped before single quotes so the escapes added for quotes are
                // not doubled again. For example, a'b\c becomes APPCallBack('a\'b\\c'). Null is
                // sent as an empty string.
                string javascript = "APPCallBack('" + (json ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "')";
                web.InjectJavascript(javascript);
            });
        }

        //版本更新调用(需要出对应用市场应用）
        private void TestCallBack(string json)
        {
            // The json argument is ignored. The page's CheckVersion function is always called with
            // no arguments.
            Device.BeginInvokeOnMainThread(() =>
            {
                string javascript = "CheckVersion()";
                web.InjectJavascript(javascript);
            });
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        private void Pay()
        {
            // Builds a fixed order for direct Alipay payment. Only outTradeNO changes between
            // calls, since each call takes a new value from GuidTool.
            Order order = new Order();
            order.partner = AlipayConfig.PartnerID;//合作商户pid
            order.sellerID = AlipayConfig.SellerAccount;//卖家账户
            order.outTradeNO = GuidTool.GuidTo16String();
            order.subject = "星橙";
            order.body = "充值星橙币";
            order.totalFee ="0.01";//模拟测试
            order.notifyURL = AlipayConfig.NotifyURL;//后台订单回调通知url
            order.service = AlipayConfig.Service;
            order.inputCharset = "utf-8";
            order.itBPay = "30m";
            order.paymentType = "1";

            // The whole service result is serialized and passed to the page unchanged, without a
            // JSCallType.
            DependencyService.Get<IAliPayServices>().Pay(order, (BaseResultModel obj) =>
            {
                Debug.WriteLine("支付宝支付结果 = " + obj.Message);
                string json = JsonConvert.SerializeObject(obj);//原生支付宝测试
                APPCallBack(json);
            });
        }

        /// <summary>
        /// 微信、支付宝统一支付
        /// </summary>
        /// <param name="pay">支付信息，Type：1.微信支付，2.支付宝支付</param>
        /// <returns></returns>
        private async Task BothPayMethodAsync(JSWAPayModel pay)
        {
            ///为了等回调一直加载
            await Task.Delay(1000);

            // Stored before the request because the payment callbacks below send this order id
            // back to the page.
            DefaultConfig.TmpOrderId = pay.OrderId;
            try
            {
                // The HUD is closed right after Post returns, before the response is checked.
                DependencyService.Get<IProgressHUD>().show("");
                HttpRequest request = new HttpRequest();
                Dictionary<string, string> param = new Dictionary<string, string>();
                // The pay type is sent as its integer value. The other fields are sent as the page
                // provided them.
                param.Add("Type", ((int)pay.Type).ToString());
                param.Add("PayId", pay.PayId);
                param.Add("PayLogsType", pay.PayLogsType.ToString());
                param.Add("OrderId", pay.OrderId);
                param.Add("Sign", pay.Sign);
                param.Add("TimeStamp", pay.TimeStamp);
                param.Add("Version", pay.Version);

                AppInterfaceResult response = request.Post<AppInterfaceResult>(APIPath.PayAPI, param);
                DependencyService.Get<IProgressHUD>().dismiss();
                // Both response and Data must be non-null. A response with null Data goes to the
                // generic "获取数据失败" branch even if it carries a server message.
                if (response != null && response.Data != null)
                {
                    // Server-side failure: the page gets a failed model with the server's message.
                    if (!response.IsSuccess)
                    {
                        JSCallBackModel model = new JSCallBackModel();
                        model.Failed();
                        model.Message = response.Message;
                        string json = JsonConvert.SerializeObject(model);
                        APPCallBack(json);
                    }
                    else
                    {
                        // The signed payload is passed to the RSA verify service with the
                        // configured private key and a fixed public key. The callback receives the
                        // plaintext.
                        string data = response.Data as string;
                        PayReturnModel returnModel = null;
                        DependencyService.Get<IRSAVerifyServices>().RSAVerify(data, DefaultConfig.RSAPrivateKeyXml, "<RSAKeyValue><Modulus>uHHtXvzrDgUcYibjAzkN9XxN/0kLYcUUCAeoGh739lrRoDQO4dNHzUVfCWDTKm15ijGYpFkEmLmPgfTYRh7v8UAG/cof3IRIOUymCKQ9Yb+6H5rPnD7qdtlfBtGoAhDWHkAiplkGfoc8s3lgYGcWOmXJG2ngCXzsb3/x0QtUdO0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>", (bool success, string plainText) =>
                        {
                            // The plaintext is JSON for PayReturnModel. Alipay uses its SendString
                            // and WeChat uses its Prepay_id.
                            returnModel = JsonConvert.DeserializeObject<PayReturnModel>(plainText);
                            JSCallBackModel model = new JSCallBackModel();
                            model.JSCallType = JSAPPCallType.BothPay;
                            PayBackModel back = new PayBackModel();
                            back.OrderId = pay.OrderId;
                            // This order-id Data is replaced in both branches below before the
                            // model is sent.
                            model.Data = back.ToJson();

                            // Only AliPay and WeChatPay are handled. Any other pay type gets no
                            // callback.
                            if (pay.Type == PayEnum.AliPay)
                            {
                                DependencyService.Get<IAliPayServices>().Pay(returnModel.SendString, (BaseResultModel result) =>
                                {
                                    // A service Code of 0 passes on the service's message and data
                                    // with Code 0. Any other code is sent as Code 1 with "支付成功"
                                    // and the stored TmpOrderId as Data.
                                    if (result.Code == 0)
                                    {
                                        model.Code = 0;
                                        model.Message = result.Message;
                                        model.Data = result.Data;
                                    }
                                    else
                                    {
                                        model.Code = 1;
                                        model.Message = "支付成功";
                                        model.Data = DefaultConfig.TmpOrderId;
                                    }
                                    string json = JsonConvert.SerializeObject(model);
                                    APPCallBack(json);
                                });
                            }
                            else if (pay.Type == PayEnum.WeChatPay)
                            {
                                DependencyService.Get<IWeChatServices>().PayTwo(returnModel.Prepay_id, (BaseResultModel result) =>
                                {
                                    // Same mapping as the Alipay branch: Code 0 keeps the service
                                    // result, and any other code becomes Code 1 with TmpOrderId.
                                    if (result.Code == 0)
                                    {
                                        model.Code = 0;
                                        model.Message = result.Message;
                                        model.Data = result.Data;
                                    }
                                    else
                                    {
                                        model.Code = 1;
                                        model.Message = "支付成功";
                                        model.Data = DefaultConfig.TmpOrderId;
                                    }
                                    string json = JsonConvert.SerializeObject(model);
                                    APPCallBack(json);
                                });
                            }
                        });
                    }
                }
                else
                {
                    // Reached when the response or its Data is null.
                    JSCallBackModel model = new JSCallBackModel();
                    model.Failed();
                    model.Data = "获取数据失败！";
                    model.Message = "获取数据失败！";
                    string json = JsonConvert.SerializeObject(model);
                    APPCallBack(json);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from building and posting the request, and from calling the
                // verify service. Exceptions raised later inside the async callbacks do not reach
                // this block.
                Debug.WriteLine(ex);
                JSCallBackModel model = new JSCallBackModel();
                model.Failed();
                model.Data = "操作失败！";
                model.Message = "response=null";
                string json = JsonConvert.SerializeObject(model);
                APPCallBack(json);
            }
        }

        /// <summary>
        /// 分享
        /// </summary>
        private void Share(ShareDetailModel model)
        {
            // Created before the try so the catch block can still send a reply tagged as Share.
            JSCallBackModel callBack = new JSCallBackModel();
            callBack.JSCallType = JSAPPCallType.Share;
            try
            {
                LinkContent link = new LinkContent();
                link.title = model.title;
                link.img = "icon";
                link.description = model.description;
                link.webPageUrl = model.webPageUrl;
                // model.type chooses the share target inside the WeChat service. The image is
                // always the fixed "icon" name. The service result is sent to the page field by
                // field.
                DependencyService.Get<IWeChatServices>().ShareToWeChatLinkContent(model.type, link, (BaseResultModel obj) =>
                {
                    Debug.WriteLine(obj.Message);
                    callBack.Message = obj.Message;
                    callBack.Code = obj.Code;
                    callBack.Data = obj.Data;
                    APPCallBack(JsonConvert.SerializeObject(callBack));
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                callBack.Message = "分享失败";
                // A share that throws is reported with Code 0, the same code other handlers use
                // for failure.
                callBack.Code = 0;
                callBack.Data = "数据获取失败";
                APPCallBack(JsonConvert.SerializeObject(callBack));
            }
        }

        /// <summary>
        /// 微信登录
        /// </summary>
        private void Login()
        {
            DependencyService.Get<IProgressHUD>().show("");
            // Code 1 means the WeChat login worked, and Data holds the authorization code. Any
            // other code ends the flow with no reply to the page.
            DependencyService.Get<IWeChatServices>().Login((BaseResultModel model) =>
            {
                if (model.Code == 1)//成功
                {
                    GetWXUserInfo(model.Data);
                }
                // GetWXUserInfo runs synchronously inside this callback, so the HUD closes only
                // after the user-info lookup has finished.
                DependencyService.Get<IProgressHUD>().dismiss();
            });
        }

        private void GetWXUserInfo(string obj)
        {
            JSWeChatLoginCallBackModel back = new JSWeChatLoginCallBackModel();
            back.JSCallType = JSAPPCallType.WeChatLogin;
            //微信登录返回的Code
            string WX_OpenURL = DefaultConfig.WeChatAPIURL + "sns/oauth2/access_token?appid=YOUR_WECHAT_APP_ID&secret=YOUR_WECHAT_APP_SECRET&code=" + obj + "&grant_type=authorization_code";
            try
            {
                DependencyService.Get<IProgressHUD>().show("");

                HttpRequest WX_Http = new HttpRequest();
                //openid和token
                Dictionary<string, string> info = WX_Http.Get<Dictionary<string, string>>(WX_OpenURL);

                // The absence of an "errcode" key is treated as success. Any reply with that key
                // goes to the error branch.
                if (!info.ContainsKey("errcode"))
                {
                    back.Data =  GetUserInfo(info);
                    // Success needs a non-null user profile. GetUserInfo returns null when its own
                    // request fails, which gives Code 0 and "Failed".
                    back.Code = back.Data != null ? 1 : 0;
                    back.Message = back.Data != null ? "SUCCESS" : "Failed";
                }
                else
                {
                    back.Code = 0;
                    back.Data = null;
                    // If errcode is present without errmsg, this indexer throws and the catch
                    // block reports "Failed".
                    back.Message = info["errmsg"];
                }
            }
            catch (Exception ex)
            {
                back.Code = 0;
                back.Data = null;
                back.Message = "Failed";
                Debug.WriteLine(ex);
            }
            // Runs on every path, success, error reply or exception, before the result is sent to
            // the page.
            DependencyService.Get<IProgressHUD>().dismiss();
            Device.BeginInvokeOnMainThread(() =>
            {
                APPCallBack(JsonConvert.SerializeObject(back));
            });
        }

        /// <summary>
        /// Both indexers throw KeyNotFoundException when a key is missing. That happens before the
        /// try block, so GetWXUserInfo's catch handles it.
        /// </summary>
        private WXUserInfoModel GetUserInfo(Dictionary<string, string> dic)
        {
            ///授权密令
            string Token = dic["access_token"];
            ///授权用户唯一标识
            string OpenID = dic["openid"];

            //获取用户信息URL
            string WX_OpenURL = DefaultConfig.WeChatAPIURL + "sns/userinfo?access_token=" + Token + "&openid=" + OpenID;

            HttpRequest WX_Http = new HttpRequest();
            // Only the profile request is guarded. Its failure is logged and turned into null.
            try
            {
                //获取用户信息
                return WX_Http.Get<WXUserInfoModel>(WX_OpenURL);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// 调相册和照片功能
        /// </summary>
        private async void Camera(CameraImageModel jsModel)
        {
            // "SelectMore" picks several photos from the library. Any other Type goes to the
            // single-image branch, which acts only on "PhotoLibrary" or "Camera".
            if (jsModel.Type != "SelectMore")
            {
                IMediaPickerService mediaPicker = DependencyService.Get<IMediaPickerService>();
                JSImageCallBackModel model = new JSImageCallBackModel();
                model.JSCallType = JSAPPCallType.Camera;
                MediaPickerFile mediaFile = null;
                bool IsCut = false;
                // Only an IsCut of exactly 1 turns on cropping.
                if (jsModel.IsCut == 1) IsCut = true;
                if (jsModel.Type == "PhotoLibrary")
                {
                    if (mediaPicker.IsPhotosSupported)
                        mediaFile = await mediaPicker.SelectPhotoAsync(IsCut,50);
                }
                else if (jsModel.Type == "Camera")
                {
                    if (mediaPicker.IsCameraAvailable)
                        mediaFile = await mediaPicker.TakePhotoAsync(MediaPickerCameraOption.Back, IsCut, 50);
                }
                // A null file means the user cancelled, the source is unavailable or the Type is
                // not recognized. In that case, nothing is uploaded and the page gets no reply.
                if (mediaFile != null)
                {
                    model.Success();
                    model.Data = new ImageBackModel();

                    model.Data.Base64 = mediaFile.Base64Image;
                    List<string> imgList = new List<string>();
                    imgList.Add(mediaFile.Base64Image);
                    // The page's reply comes from UpLoadImage, not from the model filled in above.
                    UpLoadImage(jsModel.Url, imgList);
                }
            }
            else
            {
                IMediaPickerService files = DependencyService.Get<IMediaPickerService>();
                List<MediaPickerFile> fileList = new List<MediaPickerFile>();
                // When the library is unsupported, the list stays empty and nothing is uploaded or
                // reported.
                if (files.IsPhotosSupported)
                    fileList = await files.SelectMorePhoto(jsModel.MaxSelect, 100);
                // Skips both a null list and an empty selection.
                if (fileList != null && fileList.Count > 0)
                {
                    List<string> imgList = new List<string>();
                    foreach (var file in fileList)
                    {
                        imgList.Add(file.Base64Image);
                    }
                    UpLoadImage(jsModel.Url, imgList);
                }
            }
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="base64List"></param>
        private async void UpLoadImage(string url, List<string> base64List)
        {
            // The HUD opens before the try and closes after the try/catch, so it is dismissed on
            // every path, including exceptions.
            JSCallbackBase<List<ImageBackModel>> model = new JSCallbackBase<List<ImageBackModel>>();
            model.JSCallType = JSAPPCallType.Camera;
            DependencyService.Get<IProgressHUD>().show("");
            try
            {
                // Each base64 image is wrapped in a DataEntity, and the whole list is sent in one
                // POST.
                List<DataEntity<string>> images = new List<DataEntity<string>>();
                foreach (var base64 in base64List)
                {
                    var entity = new DataEntity<string>(base64);
                    images.Add(entity);
                }
                // The synchronous Post runs on a worker thread so the UI is not blocked while the
                // images upload.
                APIResultImage result = await Task.Run(() => 
                {
                    return new HttpRequest().Post<List<DataEntity<string>>, APIResultImage>(url, images);
                });
                // A null result throws here and is reported as a failed upload by the catch block.
                if (result.IsSuccess)
                {
                    // One image: the reply combines the server's first entry (width, height and
                    // URL) with the original base64. Several images: the server's list is passed
                    // on as it is, without base64.
                    if (base64List.Count == 1)
                    {
                        model.Data = new List<ImageBackModel> { new ImageBackModel { 
                            Width=result.Data[0].Width, 
                            Height =result.Data[0].Height,
                            Url = result.Data[0].Url,
                            Base64 = base64List[0]
                        } };
                    }
                    else
                        model.Data = result.Data;
                    model.Success();
                }
                else
                {
                    model.Failed();
                    model.Message = "上传图片失败";
                }
            }
            catch (Exception ex)
            {
                model.Failed();
                model.Message = "上传图片失败";
                Debug.WriteLine(ex);
            }
            DependencyService.Get<IProgressHUD>().dismiss();
            string json = JsonConvert.SerializeObject(model);
            APPCallBack(json);
        }


        /// <summary>
        /// 清理缓存
        /// </summary>
        private void ClearWebCache()
        {
            // The cache is cleared, then success is reported without checking any result.
            web.WebClearCache();
            JSCallBackModel model = new JSCallBackModel();
            model.JSCallType = JSAPPCallType.ClearCache;
            model.Success();
            string json = JsonConvert.SerializeObject(model);
            APPCallBack(json);
        }

        /// <summary>
        /// 遮罩层
        /// </summary>
        /// <param name="type">1：顶部遮罩，2：全屏遮罩</param>
        /// <param name="hidden">是否消失</param>
        private void Mask(int type, bool hidden)
        {
            // Type 1 masks the top and bottom bars and leaves the status bar as it is. Any other
            // type also changes the status bar style and uses the black masks.
            if (type == 1)
            {
                if (hidden)
                {
                    labTop.RemoveMask();
                    bottom.RemoveMask();
                }
                else
                {
                    labTop.Mask();
                    bottom.Mask();
                }
            }
            else
            {
                if (hidden)
                {
                    // This service is only reached on iOS, because the dispatcher calls Mask only
                    // there.
                    DependencyService.Get<IIosOnlyServices>().StatusBarLightStyle(false);
                    labTop.RemoveMask();
                    bottom.RemoveMask();
                }
                else
                {
                    DependencyService.Get<IIosOnlyServices>().StatusBarLightStyle(true);
                    labTop.MaskBlack();
                    bottom.MaskBlack();
                }
            }
        }


        /// <summary>
        /// Static, so the timer and the seconds counter are shared by every MainPage instance.
        /// count holds the length in seconds of the current or last recording.
        /// </summary>
        public static Timer timer = null;
        static int count = 0;

        private void BeginTimer(bool stop)
        {
            if (timer == null)
            {
                // Created once per recording with one-second ticks. Each tick increments count.
                // When count reaches 180, a Stop request is sent through RecordDeal on the main
                // thread.
                timer = new Timer(TimeSpan.FromSeconds(1),
                     (() =>
                     {
                         Debug.WriteLine(count);
                         count++;
                         // The check is for exactly 180, so it fires once. The Stop it sends ends
                         // with BeginTimer(true), which discards this timer.
                         if (count == 180)
                         {
                             Device.BeginInvokeOnMainThread(() =>
                             {
                                 DependencyService.Get<IProgressHUD>().showToast("录音时间超过180秒", true);
                                 Record model = new Record();
                                 model.Type = RecordType.Stop;
                                 RecordDeal(new JSRecord { Data = model });
                             });
                         }
                     }));
            }
            // Starting resets the counter to 0. Stopping discards the timer so the next start
            // builds a new one.
            if (!stop)
            {
                count = 0;
                timer.Start();
            }
            else
            {
                // The timer is always non-null here, because it is created above when missing. A
                // stop with no running timer builds one and drops it at once.
                if (timer != null)
                {
                    timer.Stop();
                    timer = null;
                    Debug.WriteLine("end = " + count);
                }
            }
        }

        //开始按钮
        private void RecordDeal(JSRecord model)
        {
            try
            {
                // The timer starts only in the service's callback, so the counted seconds begin
                // after recording has started.
                if (model.Data.Type == RecordType.Start)//开始录音
                {
                    DependencyService.Get<IRecordServices>().StartRecord((BaseResultModel obj) =>
                    {
                        Debug.WriteLine(obj.Message);
                        BeginTimer(false);
                    });
                }
                else if (model.Data.Type == RecordType.Stop)//结束录音
                {
                    DependencyService.Get<IRecordServices>().StopRecord((BaseResultModel obj) =>
                    {
                        // A stop before the first tick counts as under one second. In that case, a
                        // toast is shown, the page gets no reply and TmpRecordPath is left
                        // unchanged.
                        if (count < 1)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyService.Get<IProgressHUD>().showToast("录音时间太短", true);
                            });
                        }
                        else
                        {
                            Debug.WriteLine(obj.Message);
                            JSCallBackModel back = new JSCallBackModel();
                            back.JSCallType = JSAPPCallType.Record;
                            if (obj.Code == 1)
                            {
                                // The recorded file path is kept for a later UpLoad request. Code
                                // 1 counts as success.
                                TmpRecordPath = obj.Data;
                                back.Success();
                            }
                            else
                            {
                                back.Failed();
                            }
                            string json = JsonConvert.SerializeObject(back);
                            APPCallBack(json);
                        }
                        // Runs for both short and normal recordings, so the timer is always
                        // stopped. count keeps its value for UpLoadRecord.
                        BeginTimer(true);
                    });
                }
                else if (model.Data.Type == RecordType.UpLoad)//上传录音
                {
                    // When IsUpLoad is set, the file is read, uploaded and deleted only after a
                    // successful upload. Otherwise, the file is deleted without uploading.
                    if (model.Data.IsUpLoad)
                    {
                        DependencyService.Get<IFileServices>().ToByte(TmpRecordPath, (byte[] bytes, bool success) =>
                        {
                            if (success)
                            {
                                Debug.WriteLine("音频长度 = " + bytes.Length);
                                // UpLoadRecord runs synchronously inside the byte-reading
                                // callback, and its return value decides whether the file is
                                // deleted.
                                if (UpLoadRecord(model.Data, bytes))
                                    DependencyService.Get<IFileServices>().DeleFile(TmpRecordPath, null);
                            }
                        });
                    }
                    else
                    {
                        DependencyService.Get<IFileServices>().DeleFile(TmpRecordPath, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Set when a recording stops successfully and read by the UpLoad request. Starting a
        /// recording does not clear it.
        /// </summary>
        private string TmpRecordPath = "";

        //结束并上传按钮
        /// <summary>
        /// 上传录音
        /// </summary>
        /// <param name="record">录音信息（上传url、自定义参数）</param>
        /// <param name="data">录音文件内容</param>
        private bool UpLoadRecord(Record record ,byte[] data)
        {
            try
            {
                HttpRequest httpRequest = new HttpRequest();
                UpLoadRecordModel model = new UpLoadRecordModel();
                // The duration is the shared seconds counter from the last recording. A new start
                // before upload resets it to 0.
                model.Second = count;
                model.Bytes = data;
                model.ParentId = record.ParentId;
                model.ReplyUser = record.ReplyUser;

                // Synchronous POST with the audio bytes and the page-supplied reply fields to the
                // URL the page supplied.
                APIResult result = httpRequest.Post<UpLoadRecordModel, APIResult>(record.Url, model);

                JSCallBackModel back = new JSCallBackModel();
                back.JSCallType = JSAPPCallType.UpLoadRecord;
                if (result.IsSuccess)
                {
                    // If Data is null, ToString throws and the catch block reports a failed
                    // upload.
                    back.Data = result.Data.ToString();
                    back.Success();
                }
                else
                    back.Failed();

                string json = JsonConvert.SerializeObject(back);
                APPCallBack(json);

                // The caller deletes the local recording only when this returns true.
                return result.IsSuccess;
            }
            catch(Exception)
            {
                JSCallBackModel back = new JSCallBackModel();
                back.JSCallType = JSAPPCallType.UpLoadRecord;
                back.Failed();
                APPCallBack(JsonConvert.SerializeObject(back));
                return false;
            }
        }

        /// <summary>
        /// 苹果内支付
        /// </summary>
        private void ApplePurchasePay(ApplePurchaseModel data)
        {
            string productId = "";
            // The page's integer Price is cast to the enum. A value matching no case leaves
            // productId empty, and the empty id is still passed to the purchase service.
            switch ((ApplePurchaseEnum)data.Price)
            {
                case ApplePurchaseEnum.Price6:
                    productId = ApplePurchaseProducts.ProductID6;
                    break;
                case ApplePurchaseEnum.Price12:
                    productId = ApplePurchaseProducts.ProductID12;
                    break;
                case ApplePurchaseEnum.Price50:
                    productId = ApplePurchaseProducts.ProductID50;
                    break;
                case ApplePurchaseEnum.Price108:
                    productId = ApplePurchaseProducts.ProductID108;
                    break;
                case ApplePurchaseEnum.Price328:
                    productId = ApplePurchaseProducts.ProductID328;
                    break;
            }
            DependencyService.Get<IProgressHUD>().show("");
            DependencyService.Get<IApplePurchase>().Pay(productId, data.OrderId, (BaseResultModel result) =>
            {
                JSCallBackModel model = new JSCallBackModel();
                model.JSCallType = JSAPPCallType.ApplePurchase;
                // Code 1 marks the order as paid without waiting for the status update, then
                // reports success. Code 0 reports failure with the service's message. Any other
                // code sends no reply to the page. Only code 100 also updates the order status.
                if (result.Code == 1)//有可完成的交易
                {
                    DependencyService.Get<IProgressHUD>().dismiss();
                    model.Success();
                    model.Message = "支付成功";
                    Debug.WriteLine("新订单，已支付");
                    //修改订单状态
                    UpDateOrderStatusAsync(result.Data, 1);

                    string json = JsonConvert.SerializeObject(model);
                    APPCallBack(json);
                }
                else if (result.Code == 0)//余额操作产生错误，苹果操作支付获取失败
                {
                    DependencyService.Get<IProgressHUD>().dismiss();
                    model.Failed();
                    model.Message = result.Message;
                    Debug.WriteLine("新订单，未支付");

                    string json = JsonConvert.SerializeObject(model);
                    APPCallBack(json);
                }
                else
                {
                    Debug.WriteLine("旧订单");
                    if (result.Code == 100)
                    {
                        UpDateOrderStatusAsync(result.Data, 1);
                    }
                }
            });
        }

        /// <summary>
        /// 修改苹果内购支付订单状态
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="status"></param>
        private async Task UpDateOrderStatusAsync(string orderID,int status)
        {
            string url = APIPath.ApplePayCheck;
            try
            {
                // The status update is posted on a worker thread. The result is only logged, and
                // any exception is dropped by the empty catch, so callers never learn the outcome.
                APIResult result = await Task.Run(() =>
                {
                    UpdateOrderStatusModel model = new UpdateOrderStatusModel();
                    model.OrderId = orderID;
                    model.Status = status;
                    return new HttpRequest().Post<UpdateOrderStatusModel, APIResult>(url, model);
                });
                if (result.IsSuccess)
                {
                    Debug.WriteLine("提交成功");
                }
                else
                    Debug.WriteLine(result.Message);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 注册通用回调
        /// </summary>
        private void RegisterCallback()
        {
            // The page calls "APPCall" with one JSON string. It is parsed first as JSModel to read
            // JSCallType, then again into the type-specific model. APPInfo and unknown types do
            // nothing, and parse errors are only logged.
            web.RegisterCallback("APPCall", (string obj) =>
            {
                try
                {
                    Debug.WriteLine(obj);
                    JSModel model = JsonConvert.DeserializeObject<JSModel>(obj);
                    //通过枚举进行不同指向！！
                    switch (model.JSCallType)
                    {
                        case JSAPPCallType.Share:
                            JSShareModel shareModel = JsonConvert.DeserializeObject<JSShareModel>(obj);
                            Share(shareModel.Data);
                            break;
                        case JSAPPCallType.WeChatLogin:
                            Login();
                            break;
                        case JSAPPCallType.Camera:
                            JSImageModel cameraImageModel = JsonConvert.DeserializeObject<JSImageModel>(obj);
                            Camera(cameraImageModel.Data);
                            break;
                        case JSAPPCallType.ClearCache:
                            ClearWebCache();
                            break;
                        case JSAPPCallType.BothPay:
                            Debug.WriteLine(obj);
                            var bothPayModel = JsonConvert.DeserializeObject<JSBothPayModel>(obj);
                            // Not awaited. The bridge returns right away while the payment flow
                            // waits one second, then posts its request.
                            BothPayMethodAsync(bothPayModel.Data);
                            break;
                        case JSAPPCallType.APPInfo:
                            break;
                        case JSAPPCallType.MaskShow:
                            // Mask requests are ignored on other platforms, where the top and
                            // bottom bars are never added.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                JSDefaultModel<MaskTopModel> maskShowModel = JsonConvert.DeserializeObject<JSDefaultModel<MaskTopModel>>(obj);
                                Mask(maskShowModel.Data.Type, false);
                            }
                            break;
                        case JSAPPCallType.MaskHidden:
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                JSDefaultModel<MaskTopModel> maskHiddenModel = JsonConvert.DeserializeObject<JSDefaultModel<MaskTopModel>>(obj);
                                Mask(maskHiddenModel.Data.Type, true);
                            }
                            break;
                        case JSAPPCallType.Record:
                            var record = JsonConvert.DeserializeObject<JSRecord>(obj);
                            // Recording requests go to the main thread, so the recording service
                            // and the shared timer state are only handled there.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                RecordDeal(record);
                            });
                            break;
                        case JSAPPCallType.ApplePurchase:
                            var applePurchaseModel = JsonConvert.DeserializeObject<JSDefaultModel<ApplePurchaseModel>>(obj);
                            ApplePurchasePay(applePurchaseModel.Data);
                            break;
                        default:
                            break;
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
