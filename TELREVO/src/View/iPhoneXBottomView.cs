/*
 * A screen-wide, 34-unit-high strip wrapping a RelativeLayout. Mask adds its label as a 40%-opaque
 * black overlay, MaskBlack adds it as black, and RemoveMask takes it out.
 */
using Xamarin.Forms;
using TELREVO.Config;

namespace TELREVO.View
{
    public class iPhoneXBottomView : ContentView
    {
        Label mask;
        RelativeLayout relative = new RelativeLayout();
        public iPhoneXBottomView()
        {
            Content = relative;
            HeightRequest = 34;
            WidthRequest = DefaultConfig.ScreenWidth;
            InitViews();
        }
        void InitViews()
        {
            // The label copies HeightRequest and WidthRequest, so InitViews must run after the
            // constructor sets them.
            mask = new Label()
            {
                HeightRequest = HeightRequest,
                WidthRequest = WidthRequest,
                BackgroundColor = Color.Transparent
            };
        }
        public void Mask()
        {
            mask.BackgroundColor = Color.FromHex("#000");
            mask.Opacity = 0.4;
            relative.Children.Add(mask, Constraint.Constant(0), Constraint.Constant(0));
        }
        public void MaskBlack()
        {
            // Opacity is not reset here, so after an earlier Mask call the overlay stays at 0.4.
            mask.BackgroundColor = Color.Black;
            relative.Children.Add(mask, Constraint.Constant(0), Constraint.Constant(0));
        }
        public void RemoveMask()
        {
            relative.Children.Remove(mask);
        }
    }
}
