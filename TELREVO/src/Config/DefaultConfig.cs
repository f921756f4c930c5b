using Framework.Services;
using Xamarin.Forms;

namespace TELREVO.Config
{
    /// <summary>
    /// 全局配置
    /// </summary>
    public static class DefaultConfig
    {
        /// <summary>
        /// 当前安装的版本，去掉点的形式（1.2.3 为 123），与版本检测比较的形式相同
        /// </summary>
        public static string CurrentVersion
        {
            get { return DependencyService.Get<IDeviceInfoServices>().CurrentVersion().Version.Replace(".", ""); }
        }

        /// <summary>
        /// 服务器上的最新版本
        /// </summary>
        public static string ServerVersion { get; set; }

        /// <summary>
        /// 屏幕尺寸，平台启动时设置
        /// </summary>
        public static double ScreenWidth { get; set; }
        public static double ScreenHeight { get; set; }

        /// <summary>
        /// 网页当前地址
        /// </summary>
        public static string TmpWebURL { get; set; }

        /// <summary>
        /// 正在支付的订单号
        /// </summary>
        public static string TmpOrderId { get; set; }

        /// <summary>
        /// 后台、微信开放接口、微信支付接口的地址
        /// </summary>
        public static string ServerURL { get; set; } = "http://appserver.example/";
        public static string WeChatAPIURL { get; set; } = "https://api.weixin.qq.com/";
        public static string WeChatPayURL { get; set; } = "https://api.mch.weixin.qq.com/";

        /// <summary>
        /// 解密支付数据的 RSA 私钥（XML 形式），与后台加密所用的公钥成对
        /// </summary>
        public static string RSAPrivateKeyXml { get; set; } = "YOUR_RSA_PRIVATE_KEY_XML";
    }
}
