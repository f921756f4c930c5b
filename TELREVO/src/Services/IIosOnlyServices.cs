namespace TELREVO.Services
{
    /// <summary>
    /// 仅 iOS 的功能
    /// </summary>
    public interface IIosOnlyServices
    {
        /// <summary>
        /// true 为白色状态栏文字
        /// </summary>
        void StatusBarLightStyle(bool light);
    }
}
