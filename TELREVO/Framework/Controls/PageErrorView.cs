/*
 * Provides an overlay that covers a FormsWebView after an error, plus the enum that chooses its
 * text. The overlay keeps the web view it was built for. A tap hides the overlay and its message,
 * shows the web view again and asks it to reload. SetType changes only the label text, so showing
 * the overlay is left to the caller.
 */
using Xamarin.Forms;

namespace Framework.Controls
{
    public enum PageErrorType
    {
        /// <summary>
        /// 没有网络
        /// </summary>
        NetWorkError,
        /// <summary>
        /// 网页加载失败
        /// </summary>
        WebLoadError
    }

    /// <summary>
    /// 网页出错时盖在网页位置的提示，点击后重新加载网页
    /// </summary>
    public class PageErrorView : ContentView
    {
        private readonly Label message = new Label { HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.Gray };

        public PageErrorView(FormsWebView web)
        {
            BackgroundColor = Color.White;
            Content = message;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                IsVisible = false;
                // This also hides the label, so whoever shows the overlay again must call
                // IsHidden(false) or the message stays invisible.
                IsHidden(true);
                web.IsVisible = true;
                web.WebReload();
            };
            GestureRecognizers.Add(tap);
        }

        public void IsHidden(bool hidden)
        {
            message.IsVisible = !hidden;
        }

        public void SetType(PageErrorType type)
        {
            // Any value other than NetWorkError gets the load-failure text.
            message.Text = type == PageErrorType.NetWorkError ? "网络连接失败，请检查网络设置" : "页面加载失败，点击重新加载";
        }
    }
}
