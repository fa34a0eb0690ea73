/*
 * Modal quantity prompt shown with a cross-dissolve over the current context and without a
 * navigation controller. It keeps a cancel key and a field for a keyboard controller that moves
 * views by changing their frame.
 */
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dialogs
{
	[MvxModalPresentation(WrapInNavigationController = false, Animated = true, ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve, ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
	public partial class QuickTradeQuantityInputPromptViewController : DetailViewControllerBase<QuickTradeInputPromptViewModel>
	{
		const string CancelKey = "Cancel";

		/// <summary>
		/// Frame-changing keyboard controller, unlike the content-offset one the chart screens use.
		/// </summary>
		KeyboardRevealViewByChangeFrameController _keyboardRevealViewByController;
	}
}
