/*
 * Modal text prompt shown with a cross-dissolve over the current context, not wrapped in a
 * navigation controller. It holds a cancel key and a field for a frame-changing keyboard
 * controller.
 */
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dialogs
{
	[MvxModalPresentation(WrapInNavigationController = false, Animated = true, ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve, ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
	public partial class TextInputPromptViewController : DetailViewControllerBase<TextInputPromptViewModel>
	{
		const string CancelKey = "Cancel";

		/// <summary>
		/// Moves views by changing their frame rather than a scroll offset.
		/// </summary>
		KeyboardRevealViewByChangeFrameController _keyboardRevealViewByController;
	}
}
