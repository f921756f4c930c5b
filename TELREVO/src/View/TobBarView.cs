/*
 * Provides a white strip at status-bar height. A mask label can be laid over it as translucent
 * black or solid black, and removed again.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Framework.Services;

namespace TELREVO.View
{
    public class TobBarView:ContentView
    {
        public TobBarView()
        {
            IDisplayService display = DependencyService.Get<IDisplayService>();
            WidthRequest = display.WidthRequestInInches(display.ScreenWidthInches());
            // Height is 45 when DefaultConfig reports a 375 by 812 screen, and 20 for any other
            // size.
            if (Config.DefaultConfig.ScreenWidth == 375 && Config.DefaultConfig.ScreenHeight == 812)
            {
                HeightRequest = 45;
            }
            else
                HeightRequest = 20;
            BackgroundColor = Color.White;

            this.Content = relative;

            initViews();
        }
        Label mask;

        private RelativeLayout relative = new RelativeLayout();
        private void initViews() {
            
            // The mask is created but not added here. Mask and MaskBlack add it, and RemoveMask
            // takes it out.
            mask = new Label
            {
                HeightRequest = this.HeightRequest,
                WidthRequest = this.WidthRequest,
                BackgroundColor = Color.Transparent
            };
        }

        public void Mask() {
            mask.BackgroundColor = Color.FromHex("#000");
            mask.Opacity = 0.4;
            relative.Children.Add(mask, Constraint.Constant(0), Constraint.Constant(0));
        }

        /// <summary>
        /// MaskBlack leaves Opacity unchanged, so after an earlier Mask call the mask stays at 0.4.
        /// </summary>
        public void MaskBlack() {
            mask.BackgroundColor = Color.Black;
            relative.Children.Add(mask, Constraint.Constant(0), Constraint.Constant(0));
        }

        public void RemoveMask() {
            this.relative.Children.Remove(mask);
        }
    }
}
