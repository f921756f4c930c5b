using Xamarin.Forms;

namespace Framework.Controls
{
    /// <summary>
    /// 圆角、图片按钮（Xamarin.Forms 的 Button 已带 BorderRadius 与 Image）
    /// </summary>
    public class CustomButton : Button
    {
    }
}
