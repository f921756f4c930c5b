/*
 * Builds a swipeable guide as a carousel with one full-screen page per image name. Each page shows
 * a dot indicator centred near its bottom, with its own index highlighted. The carousel creates
 * each page with the total count and then calls SetCurrentPage with its index. Only the page whose
 * index equals count minus one gains a tappable image, which replaces the app's main page with a
 * navigation page around MainPage.
 */
using System;

using Xamarin.Forms;
using TELREVO.View;
using System.Collections.Generic;
using Framework.Services;

namespace TELREVO
{
	public class GuideAndroidLoadingPage : CarouselPage
	{
		public GuideAndroidLoadingPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			IDisplayService display = DependencyService.Get<IDisplayService>();
			double w = display.WidthRequestInInches(display.ScreenWidthInches());
			double h = display.HeightRequestInInches(display.ScreenHeightInches());

			this.WidthRequest = w;
			this.HeightRequest = h;

            List<string> imgs = new List<string>();
            imgs.Add("guide_0");
            imgs.Add("guide_1");
            imgs.Add("guide_2");
            imgs.Add("guide_3");


            for (int i = 0; i < imgs.Count; i++)
			{
				// SetCurrentPage must come after construction, because the indicator it highlights
				// is created in the GuidePage constructor.
				GuidePage page = new GuidePage(imgs.Count,imgs[i]);
				page.SetCurrentPage(i);
				this.Children.Add(page);
			}
 		}
	}

	public class GuidePage : ContentPage {
		private GuidePageView view;
		private RelativeLayout relative = new RelativeLayout();
		/// <summary>
		/// Total page count, used to recognise the last page.
		/// </summary>
		private int max = 0;
		public GuidePage(int count,string imgstring) {
            NavigationPage.SetHasNavigationBar(this, false);
			IDisplayService display = DependencyService.Get<IDisplayService>();
			double w = display.WidthRequestInInches(display.ScreenWidthInches());
			double h = display.HeightRequestInInches(display.ScreenHeightInches());

			this.WidthRequest = w;
			this.HeightRequest = h;
            this.BackgroundImage = imgstring;
                                                              
			this.Content = relative;
			max = count;
			view = new GuidePageView(count);
			// Centres the indicator and lifts it 40 units above the bottom. With four images the
			// indicator is (5+10)*4-10 = 50 wide, so on a 320-wide page pageX is 135.
			double pageX = (this.WidthRequest - view.WidthRequest) / 2;
			double pageY = this.HeightRequest - view.HeightRequest - 40;
			relative.Children.Add(view, Constraint.Constant(pageX), Constraint.Constant(pageY));
		}

		public void SetCurrentPage(int page) {
			view.SetCurrentPage(page);
			if (max - 1 == page) {
				// The button is two thirds of the page width and 0.17 of that tall, so a 360-wide
				// page gives 240 by 40.8.
				double btnw = this.WidthRequest * 2 / 3;
				double btnh = btnw * 0.17;
                Image btn = new Image
                {
					WidthRequest = btnw,
					HeightRequest = btnh,
					BackgroundColor = Color.Transparent,
                    Source = "icon_butn",
                    Aspect = Aspect.AspectFit
				};

			    double btnX = (this.WidthRequest - btn.WidthRequest) / 2;
				// The button's top sits three button heights plus 10 above the page bottom.
				double btnY = this.HeightRequest - btn.HeightRequest * 3 - 10;
				relative.Children.Add(btn, Constraint.Constant(btnX), Constraint.Constant(btnY));

				var recogizer = new TapGestureRecognizer();
                btn.GestureRecognizers.Add(recogizer);
				recogizer.Tapped += (sender, e) => {
					NavigationPage p = new NavigationPage(new MainPage());
					p.BarTextColor = Color.White;
					// Assigning MainPage replaces the carousel as root instead of pushing on top
					// of it.
					Application.Current.MainPage = p;
				};
			}
		}
	}
}
