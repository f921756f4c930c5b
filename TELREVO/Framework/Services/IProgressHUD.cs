namespace Framework.Services
{
    /// <summary>
    /// 加载框与提示
    /// </summary>
    public interface IProgressHUD
    {
        void show(string message);

        /// <summary>
        /// progress 为 0 到 100
        /// </summary>
        void show(string message, float progress);

        void dismiss();

        void showToast(string message, bool isShort);
    }
}
