/*
 * Generic non-cached web browser screen, presented modally inside a navigation controller and
 * registered natively as "WebBrowserView". It hands its viewContainer outlet to the full-screen
 * base as WebBrowserContainer and inherits that base's optional close button.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Constants.Exceptions;
using FenvaRex.Mobile.iOS.Services;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.WebBrowser
{
    [MvvmCross.Platforms.Ios.Presenters.Attributes.MvxModalPresentation(WrapInNavigationController = true)]
    [Register("WebBrowserView")]
    public class WebBrowserNonCachedViewControllerBase<TViewModel> : FullScreenWebBrowserViewControllerBase<TViewModel>
        where TViewModel : WebBrowserViewModel
    {
        [Outlet] private UIView viewContainer { get; set; }

        #region Overrides

        protected override UIView WebBrowserContainer => viewContainer;
    }
        
        #endregion
}
