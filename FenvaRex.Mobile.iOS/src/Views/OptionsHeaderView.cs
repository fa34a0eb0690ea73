/*
 * Provides a section header with a title label and a separator line, both connected from a nib.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Util;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("OptionsHeaderView")]
	public class OptionsHeaderView : MvxView
	{
		public OptionsHeaderView()
		{
			XibLoad();
		}

		/// <summary>
		/// Applies the NewsListSection text style to the title and separator styling to the line.
		/// Both outlets must already be connected.
		/// </summary>
		void SetStyles()
		{
			TitleLabel.SetTextStyle(TextStyles.NewsListSection);
			Separator.SetSeparator();
		}

		void ApplyBindings()
		{
		}

		void XibLoad()
		{
		}

		[Outlet]
		UIView Separator { get; set; }

		[Outlet]
		CiLabel TitleLabel { get; set; }

		void ReleaseDesignerOutlets()
		{
			if (Separator != null)
			{
				Separator.Dispose();
				Separator = null;
			}

			if (TitleLabel != null)
			{
				TitleLabel.Dispose();
				TitleLabel = null;
			}
		}
	}
}
