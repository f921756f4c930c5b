/*
 * Holds fixed Alipay payment settings as compile-time constants.
 */
namespace TELREVO.Config
{
    /// <summary>
    /// 支付宝配置
    /// </summary>
    public static class AlipayConfig
    {
        /// <summary>
        /// A const value is copied into each assembly that reads it, so a change takes effect only
        /// after those assemblies are rebuilt.
        /// </summary>
        public const string PartnerID = "YOUR_ALIPAY_PARTNER_ID";
        public const string SellerAccount = "YOUR_ALIPAY_SELLER_ACCOUNT";
        public const string NotifyURL = "YOUR_ALIPAY_NOTIFY_URL";
        public const string Service = "mobile.securitypay.pay";
    }
}
