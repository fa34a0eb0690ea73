using System.CodeDom.Compiler;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dialogs
{
	[global::Foundation.Register ("TextInputPromptViewController")]
	partial class TextInputPromptViewController
	{
		[Outlet]
		UIKit.UIView AlphaView { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.CiButton CancelButton { get; set; }


		[Outlet]
		UIKit.UIView ContainerView { get; set; }


		[Outlet]
		UIKit.UIView PromptContainerView { get; set; }


		[Outlet]
		FenvaRex.Mobile.iOS.UILibrary.TextInputs.CiTextInput PromptTextField { get; set; }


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
