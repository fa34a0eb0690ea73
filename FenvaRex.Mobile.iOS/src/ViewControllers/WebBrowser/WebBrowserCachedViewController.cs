/*
 * Presents the cached web browser modally inside a navigation controller. It supplies its
 * viewContainer outlet, from the "WebBrowserCachedView" registration, as the WebBrowserContainer
 * that the shared web browser base classes read.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Constants.Exceptions;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.WebBrowser
{
    [MvvmCross.Platforms.Ios.Presenters.Attributes.MvxModalPresentation(WrapInNavigationController = true)]
    [Register("WebBrowserCachedView")]
    public class WebBrowserCachedViewController : WebBrowserCachedViewControllerBase<WebBrowserCachedViewModel>
    {
        [Outlet] private UIView viewContainer { get; set; }

        #region Overrides

        protected override UIView WebBrowserContainer => viewContainer;
        
        
        #endregion
        
    }
}
