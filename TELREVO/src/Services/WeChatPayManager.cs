/*
 * Sends WeChat Pay unified-order requests. TestPay builds and signs a fixed 1-fen test order and
 * posts its XML through PostXml, a blocking HTTP helper. It then parses the reply and, on success,
 * passes it to the platform's IWeChatServices implementation to start payment. The request XML and
 * the raw reply are logged either way.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Diagnostics;

using Xamarin.Forms;

using Framework.Utils;

using TELREVO.Model;

namespace TELREVO.Services
{
    /// <summary>
    /// 微信支付
    /// </summary>
    public class WeChatPayManager
    {
        public static void Pay(WeChatPayModel model)
        {
        }
        public static void TestPay(WeChatPayModel model)
        {
            // The argument is replaced at once, so the model the caller passes never affects the
            // request.
            model = new WeChatPayModel();
            model.body = "testPay";
            model.nonce_str = GuidTool.GuidTo16String();
            model.notify_url = "http://wxpay.wxutil.com/pub_v2/pay/notify.v2.php";
            model.spbill_create_ip = "203.0.113.12";
            model.trade_type = "APP";
            model.total_fee = "1";
            model.out_trade_no = GuidTool.GuidTo16String();
            model.attach = "测试支付";
            model.appid = "YOUR_WECHAT_APP_ID";
            model.mch_id = "YOUR_WECHAT_MCH_ID";
            SortedDictionary<string, object> dic = model.ToDictionary();
            // Signed over a dictionary taken before sign is set, so sign itself is left out of the
            // signed fields.
            model.sign = SignTool.Sign(dic, "YOUR_TEST_PAY_KEY");
            string xml = PostXml(Config.DefaultConfig.WeChatPayURL + "pay/unifiedorder", XmlUtility.ToXml(model, true, true));
            WeChatPayResultModel resultModel = XmlUtility.ToEntity<WeChatPayResultModel>(xml);
            Debug.WriteLine(XmlUtility.ToXml(model, true, true));
            Debug.WriteLine(xml);
            // Both checks must pass. Any other reply, including a failed business result that
            // still has return_msg "OK", only logs return_msg.
            if (resultModel.result_code == "SUCCESS" && resultModel.return_msg == "OK")
            {
                DependencyService.Get<IWeChatServices>().Pay(resultModel, (obj)=> {
                    Debug.WriteLine(obj);
                });
            }
            else
            {
                Debug.WriteLine("error = " + resultModel.return_msg);
            }
        }

        public static string PostXml(string url, string xml)
        {
            using (HttpClient client = new HttpClient())
            {

                try
                {
                    byte[] xmlbytes = Encoding.UTF8.GetBytes(xml);
                    ByteArrayContent byteContent = new ByteArrayContent(xmlbytes);
                    byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/xml");

                    // Blocks on the task. EnsureSuccessStatusCode throws on a non-2xx status, and
                    // every exception, including that one, propagates to the caller.
                    HttpResponseMessage response = client.PostAsync(url, byteContent).Result;
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().Result;
                }
                catch (HttpRequestException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
