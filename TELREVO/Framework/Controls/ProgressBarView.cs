/*
 * Shows a two-unit-high progress bar for page loading that hides itself once progress reaches 1.
 */
using Xamarin.Forms;

namespace Framework.Controls
{
    /// <summary>
    /// 网页加载进度条，加载完成后隐藏
    /// </summary>
    public class ProgressBarView : ContentView
    {
        private readonly ProgressBar bar = new ProgressBar();

        public ProgressBarView()
        {
            HeightRequest = 2;
            Content = bar;
        }

        /// <param name="progress">0 到 1</param>
        public void ProgessChange(double progress)
        {
            bar.Progress = progress;
            // Values below 1 show the bar, so 0.5 shows it and 1 hides it; a later value below 1
            // shows it again.
            IsVisible = progress < 1;
        }
    }
}
