/*
 * Draws a row of round dots, one per page, and keeps one of them in the selected colour. tmpBtn
 * tracks the highlighted dot so that SetCurrentPage can restore its colour before colouring the
 * new one.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using Framework.Controls;

namespace TELREVO.View
{
	public class GuidePageView : ContentView
	{
		private CustomButton tmpBtn;

		private double marginMiddle = 10; 
		private double width = 5;

		private Color selectColor = Color.FromRgb(251, 133, 53);
		private Color unSelectColor = Color.FromRgb(253, 218, 191);

		public GuidePageView(int count)
		{
			this.BackgroundColor = Color.Transparent;
			// The width covers count dots plus the gaps between them: four dots give (5+10)*4-10 =
			// 50.
			this.WidthRequest = (width + marginMiddle) * count - marginMiddle;
			this.HeightRequest = width;
		    this.Content = relative;

			InitViews(count);
		}

		private List<CustomButton> list = new List<CustomButton>();
		private RelativeLayout relative = new RelativeLayout();

		private void InitViews(int count)
		{

			for (var i = 0; i < count; i++)
			{
				CustomButton btn = new CustomButton
				{
					BackgroundColor = unSelectColor,
					BorderRadius = (int)this.width / 2,
					WidthRequest = this.width,
					HeightRequest = this.width
				};
				
				if (i == 0) {
					tmpBtn = btn;
					tmpBtn.BackgroundColor = selectColor;
				}

				list.Add(btn);
				// Dot i starts at i*15, so dot 3 sits at x = 45.
				relative.Children.Add(btn, Constraint.Constant(i * (width + marginMiddle)), Constraint.Constant(0));
			}

		}


		/// <summary>
		/// page must lie between 0 and count-1; any other value makes list indexing throw.
		/// </summary>
		public void SetCurrentPage(int page) {
			tmpBtn.BackgroundColor = unSelectColor;
			//选择当前的
			CustomButton btn = list[page];
			btn.BackgroundColor = selectColor;
			tmpBtn = btn;
		}

	}
}
