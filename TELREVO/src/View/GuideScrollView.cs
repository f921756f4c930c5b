/*
 * Lays the guide images side by side in a horizontal scroll view, each one screen wide, and adds
 * an enter button centred on the fourth image. Each scroll event maps the offset to a page index
 * by rounding and reports it through pageAction. The button pushes MainPage modally without
 * animation.
 */
using System;

using Xamarin.Forms;
using System.Collections.Generic;
using Framework.Services;
using Framework.Controls;

namespace TELREVO.View
{
	public class GuideScrollView : ScrollView
	{
		public Action<int> pageAction;

		public GuideScrollView(List<string> imgs)
		{
			this.imgs = imgs;

			IDisplayService display = DependencyService.Get<IDisplayService>();
			double width = display.WidthRequestInInches(display.ScreenWidthInches());
			double height = display.HeightRequestInInches(display.ScreenHeightInches());

			this.WidthRequest = width;

			switch (Device.RuntimePlatform)
			{
				case "iOS":
					this.HeightRequest = height;
					break;
				case "Android":
					// Android uses the screen height minus 20; other platforms keep the default
					// HeightRequest.
					this.HeightRequest = height-20;
					break;
			}

			this.Orientation = ScrollOrientation.Horizontal;
			// Rounds to the nearest whole page, so with width 360 an offset of 200 gives 0.56 and
			// page 1. This runs on every Scrolled event.
			this.Scrolled += (sender, e) => CurrentPage((int)Math.Round(e.ScrollX / this.WidthRequest));

			this.Content = relative;

			// One screen width per image sets the scrollable range: four images on a 360 screen
			// give 1440.
			relative.WidthRequest = width * imgs.Count;
			relative.HeightRequest = this.HeightRequest;

			InitViews();
		}

		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			base.LayoutChildren(x, y, width, height);
			System.Diagnostics.Debug.WriteLine("contentsize = " + this.ContentSize.Width);
		}

		private List<string> imgs = new List<string>();
		private RelativeLayout relative = new RelativeLayout();
		private void InitViews()
		{
			
			for (var i = 0; i < imgs.Count; i++)
			{
				Image img = new Image { Source = imgs[i] };
				img.WidthRequest = this.WidthRequest;
				img.HeightRequest = this.HeightRequest;
				img.Aspect = Aspect.AspectFill;
				// Image i starts at i screen widths.
				relative.Children.Add(img, Constraint.Constant(i * this.WidthRequest), Constraint.Constant(0));
			}

			//添加进入

			double btnw = this.WidthRequest * 2 / 3;
			double btnh = btnw * 0.17;
            //添加的是按钮 因为设置的背景图
            CustomButton btn = new CustomButton
            {
                WidthRequest = btnw,
                HeightRequest = btnh,
                BorderRadius = (int)btnh/2,
                BackgroundColor = Color.Transparent,
                Image = "guide_btn"
            };
            // The factor 3 puts the button on the fourth screen whatever the number of images.
            double btnX = (this.WidthRequest * 3) + ((this.WidthRequest - btn.WidthRequest) / 2);
			// The button's top sits three button heights above the bottom.
			double btnY = this.HeightRequest - btn.HeightRequest * 3;
			relative.Children.Add(btn, Constraint.Constant(btnX), Constraint.Constant(btnY));

            btn.Clicked += (sender, e) =>
            {

                this.Navigation.PushModalAsync(new MainPage(),false);
            };


		}

		/// <summary>
		/// Called from Scrolled with the page the scroll rests on; the only path that raises pageAction.
		/// </summary>
		public void CurrentPage(int page) {
			if (pageAction != null) pageAction(page);
		}


	}
}
