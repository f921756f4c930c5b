/*
 * Wires test buttons to platform services fetched through DependencyService. The buttons cover a
 * WeChat test payment, an Alipay order, audio record start and stop with playback, WeChat login
 * and link sharing, and an Apple in-app purchase. Results passed back are written to the debug
 * log, and no result changes the page.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using System.Diagnostics;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Net.Http;
using TELREVO.Services;
using TELREVO.Model;

namespace TELREVO
{
	public partial class TestPage : ContentPage
	{
        public TestPage()
        {
            InitializeComponent();

            btn1.Clicked += (sender, e) => {
                WeChatPayManager.TestPay(new WeChatPayModel());
            };

            btn2.Clicked += (sender, e) => { 

                // The order combines Alipay config values with a new trade number from GuidTool,
                // so each click submits a distinct order.
                Order m = new Order();
                m.partner = TELREVO.Config.AlipayConfig.PartnerID;
                m.sellerID = TELREVO.Config.AlipayConfig.SellerAccount;
                m.outTradeNO = Framework.Utils.GuidTool.GuidTo16String();
                m.subject = "商品名";
                m.body = "商品描述";
                m.totalFee = "0.01";
                m.notifyURL = TELREVO.Config.AlipayConfig.NotifyURL;
                m.service = TELREVO.Config.AlipayConfig.Service;
                m.inputCharset = "utf-8";
                m.itBPay = "30m";
                m.paymentType = "1";

                DependencyService.Get<IAliPayServices>().Pay(m, (obj) => {  
                    Debug.WriteLine("支付宝支付结果 = " + obj.Message);
                });
            };


            btn3.Clicked += (sender, e) => {
                DependencyService.Get<IRecordServices>().StartRecord((obj) => {
                    Debug.WriteLine(obj.Message);
                });
            };




            btn4.Clicked += (sender, e) => {
                DependencyService.Get<IRecordServices>().StopRecord((obj) => {
                    // Only a result code of 1 goes on to playback, using the recorded obj.Data.
                    if (obj.Code == 1) {


                        if (Device.RuntimePlatform == "Android") {
                            // On Android the recording is also passed to ToByte, whose callback
                            // ignores both of its arguments.
                            DependencyService.Get<Framework.Services.IFileServices>().ToByte(obj.Data, (arg1, arg2) => {
                                
                            });
                        } else if (Device.RuntimePlatform == "iOS") {

                        }

                        // Playback is started from the main thread, whatever thread the stop
                        // callback runs on.
                        Device.BeginInvokeOnMainThread(() => {
                            DependencyService.Get<IRecordServices>().Play(obj.Data, (model) => {
                                Debug.WriteLine(model.Message);
                                if (model.Code == 1) {

                                } 
                            });
                        });
                    }
                });
             };


            btn5.Clicked += (sender, e) => {

                DependencyService.Get<IWeChatServices>().Login((obj) => {
                    Debug.WriteLine(obj.Data);
                });
            };


            btn6.Clicked += (sender, e) => {
                LinkContent m = new LinkContent();
                m.title = "示例优选";
                m.description = "示例优选，主要针对新时代女性健康美所创立的综合性自助平台，产品内容覆盖了美肤、彩妆、私护三大领域。";
                m.webPageUrl = "http://test4.example/";
                m.bText = false;
                m.img = "https://ss3.bdstatic.com/70cFv8Sh_Q1YnxGkpoWK1HF6hhy/it/u=3196388272,1334063313&fm=206&gp=0.jpg";
                // Session is the WeChat scene the link is shared to.
                WXScene Type = WXScene.Session;
                DependencyService.Get<IWeChatServices>().ShareToWeChatLinkContent(Type, m, (obj) => {
                    Debug.WriteLine(obj.Data);
                });
            };

            apple_Pay.Clicked += (sender, e) =>
            {
                // Buys ProductID6 with the string test as the second argument. Both result
                // branches are empty, so only the log line has any effect.
                DependencyService.Get<IApplePurchase>().Pay(ApplePurchaseProducts.ProductID6,"test", (obj) => {
                    Debug.WriteLine(obj);
                    if (obj.Code == 1) {

                    } else {

                    }
                });
            };
        }
	}
}
