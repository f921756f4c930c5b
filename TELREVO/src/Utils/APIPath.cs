/*
 * ToServerPath prefixes a relative path with DefaultConfig.ServerURL. The static endpoint fields
 * are built once, when the type is initialized, so later changes to ServerURL do not reach them.
 */
namespace TELREVO.Utils
{
    /// <summary>
    /// API路径
    /// </summary>
    public static class APIPath
    {
        public static string ToServerPath(this string str)
        {
            return $"{Config.DefaultConfig.ServerURL}{str}";
        }
        /// <summary>
        /// 版本检测
        /// </summary>
        public static string CheckVersion = "AppInterface/VersionInfo".ToServerPath();
        /// <summary>
        /// 支付
        /// </summary>
        public static string PayAPI = "AppInterface/InitPayInfo".ToServerPath();

        public static string ApplePayCheck = "PayCallback/ApplePay".ToServerPath();
    }
}
