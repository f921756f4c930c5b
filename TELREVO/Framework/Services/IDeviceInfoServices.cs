namespace Framework.Services
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public interface IDeviceInfoServices
    {
        /// <summary>
        /// 当前安装的应用版本
        /// </summary>
        AppVersion CurrentVersion();

        /// <summary>
        /// 用系统浏览器或应用市场打开地址
        /// </summary>
        bool OpenUrl(string url);
    }

    public class AppVersion
    {
        /// <summary>
        /// 带点的版本号，如 1.2.3
        /// </summary>
        public string Version { get; set; }
    }
}
