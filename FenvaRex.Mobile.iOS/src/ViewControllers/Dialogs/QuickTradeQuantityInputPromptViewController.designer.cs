using System.CodeDom.Compiler;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dialogs
{
	[global::Foundation.Register ("QuickTradeQuantityInputPromptViewController")]
	partial class QuickTradeQuantityInputPromptViewController
	{
		[Outlet]
		UIKit.UIView AlphaView { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiButton CancelButton { get; set; }


		[Outlet]
		UIKit.UIView ContainerView { get; set; }


		[Outlet]
		UIKit.UIView QuickTradeContainerView { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.TextInputs.CiDecimalTextInput QuickTradeTextField { get; set; }


		[Outlet]
		UIKit.UIView SeparatorView { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiButton SubmitButton { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiLabel TitleLabel { get; set; }
		
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
