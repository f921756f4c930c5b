// Stand-in phone (not the app): the payment, sign-in and share SDKs. Billing stand-ins (Alipay, StoreKit,
// WeChat pay) answer unpaid; only a test's own call may set Paid. WeChat login is a sign-in stand-in that
// gets a fresh one-time auth code from the WeChat stand-in server, as the WeChat app would from WeChat;
// WeChat share prints what would be shared.
using System;
using System.Net.Http;
using TELREVO.Model;
using TELREVO.Services;

namespace PhoneHost
{
    public class AliPay : IAliPayServices
    {
        readonly Action<string> print;
        public AliPay(Action<string> print) => this.print = print;

        public bool Paid { get; set; }

        public void Pay(Order order, Action<BaseResultModel> callback) => Pay(order.description(), callback);

        public void Pay(string orderString, Action<BaseResultModel> callback)
        {
            print("[alipay] pay " + orderString);
            // No payment screen is shown: Paid alone decides the answer, and the callback runs
            // before Pay returns.
            callback(Paid ? BaseResultModel.Success("支付成功", orderString) : BaseResultModel.Failed("用户未支付", orderString));
        }
    }

    public class ApplePurchase : IApplePurchase
    {
        readonly Action<string> print;
        public ApplePurchase(Action<string> print) => this.print = print;

        public bool Paid { get; set; }

        public void Pay(string productId, string orderId, Action<BaseResultModel> callback)
        {
            print($"[storekit] buy {productId} for order {orderId}");
            // Only an empty product id is refused as invalid; any other id is accepted with no
            // product lookup, where StoreKit refuses unknown products.
            if (string.IsNullOrEmpty(productId))
                callback(BaseResultModel.Failed("无效的商品 " + productId, orderId));
            else if (Paid)
                callback(BaseResultModel.Success("支付成功", orderId));
            else
                callback(BaseResultModel.Failed("用户未支付 " + productId, orderId));
        }
    }

    public class WeChat : IWeChatServices
    {
        readonly string weChatServer;
        readonly Action<string> print;

        public WeChat(string weChatServer, Action<string> print)
        {
            this.weChatServer = weChatServer;
            this.print = print;
        }

        public bool Paid { get; set; }

        public void Pay(WeChatPayResultModel model, Action<BaseResultModel> callback) => PayTwo(model.prepay_id, callback);

        public void PayTwo(string prepayId, Action<BaseResultModel> callback)
        {
            print("[wechat] pay " + prepayId);
            callback(Paid ? BaseResultModel.Success("支付成功", prepayId) : BaseResultModel.Failed("用户未支付", prepayId));
        }

        public void Login(Action<BaseResultModel> callback)
        {
            string code;
            try
            {
                using (var client = new HttpClient())
                    code = client.GetStringAsync(weChatServer + "stand-in/authorize").Result;
            }
            catch (Exception ex)
            {
                print("[wechat] login failed: " + ex.GetBaseException().Message);
                callback(BaseResultModel.Failed("微信授权失败"));
                return;
            }
            print("[wechat] login authorized, code " + code);
            callback(BaseResultModel.Success("授权成功", code));
        }

        public void ShareToWeChatLinkContent(WXScene scene, LinkContent content, Action<BaseResultModel> callback)
        {
            print($"[wechat] share to {scene}: {content.title} | {content.description} | {content.webPageUrl} | img {content.img}");
            // Always answers success and nothing is sent anywhere, where a real share can be
            // cancelled by the user.
            callback(BaseResultModel.Success("分享成功", content.webPageUrl));
        }
    }
}
