/*
 * Shows the guide images in a horizontal scroll view with a dot indicator overlaid near the
 * bottom. The scroll view reports the page index through pageAction, and that moves the indicator
 * highlight.
 */
using System;

using Xamarin.Forms;
using TELREVO.View;
using System.Collections.Generic;
using Framework.Services;

namespace TELREVO
{
	public class GuideLoadingPage : ContentPage
	{
		public GuideLoadingPage()
		{
			IDisplayService display = DependencyService.Get<IDisplayService>();
			double w = display.WidthRequestInInches(display.ScreenWidthInches());
			double h = display.HeightRequestInInches(display.ScreenHeightInches());

			this.WidthRequest = w;
			this.HeightRequest = h;
			this.Content = relative;

			InitViews();
		}

		private RelativeLayout relative = new RelativeLayout();
		private void InitViews()
		{
			List<string> imgs = new List<string>();
			imgs.Add("guide_0");
			imgs.Add("guide_1");
			imgs.Add("guide_2");
			imgs.Add("guide_3");
			OniOSView(imgs);
		}

		private GuidePageView pageV;

		private void OniOSView(List<string> imgs)
		{
			GuideScrollView scrollView = new GuideScrollView(imgs);
			this.relative.Children.Add(scrollView, Constraint.Constant(0), Constraint.Constant(0));

			// The handler reads pageV only when it runs, so pageV has to be assigned below before
			// any scroll is reported.
			scrollView.pageAction += (page) =>
			{
				System.Diagnostics.Debug.WriteLine("page = " + page);
				pageV.SetCurrentPage(page);
			};
			//添加分页
			pageV = new GuidePageView(imgs.Count);
			double pageX = (this.WidthRequest - pageV.WidthRequest) / 2;
			double pageY = this.HeightRequest - pageV.HeightRequest - 20;
			// Android lifts the indicator a further 20 units, matching the scroll view's 20-unit
			// shorter height on that platform.
			if (Device.RuntimePlatform == "Android")
				pageY -= 20;
			this.relative.Children.Add(pageV, Constraint.Constant(pageX), Constraint.Constant(pageY));
		}
	}
}
