/*
 * Shared base layers for full-screen web browser screens. FullScreenWebBrowserViewControllerBase
 * runs the standard load, then may add a Cancel button, and leaves the binding hooks empty.
 * WebBrowserCachedViewControllerBase also leaves the pre-load hook empty. Subclasses turn on the
 * close button by overriding ShouldAddCloseButton.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Constants.Exceptions;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.WebBrowser
{
    public abstract class FullScreenWebBrowserViewControllerBase<TViewModel>
        : WebBrowserViewControllerBase<TViewModel> where TViewModel : ViewModelBase, IWebBrowserViewModel
    {
        #region Init

        public override void ViewDidLoad()
        {
            try
            {
                // Any exception from the base load or the button setup is caught and passed to
                // ExceptionHandlerHelper instead of propagating.
                base.ViewDidLoad();
                if (ShouldAddCloseButton)
                {
                    _closeButton = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, (sender, e) =>
                    {
                        // Tapping Cancel dismisses the modally presented screen with animation.
                        DismissViewController(true, null);
                    });
                    NavigationItem.SetLeftBarButtonItem(_closeButton, false);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandlerHelper.HandleException("WebBrowserViewControllerBase", ex);
            }
        }

        #endregion

        #region Protected

        UIBarButtonItem _closeButton;

        /// <summary>
        /// False by default, so no close button appears unless a subclass overrides this.
        /// </summary>
        protected virtual bool ShouldAddCloseButton => false;

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
        }

        protected override void BeforeBinding()
        {
        }

        #endregion
    }

    public abstract class WebBrowserCachedViewControllerBase<TViewModel> : FullScreenWebBrowserViewControllerBase<TViewModel>
        where TViewModel : ViewModelBase, IWebBrowserViewModel
    {
        #region Init/Clean

        protected override void BeforeViewDidLoad()
        {
        }

        #endregion

        readonly IWebViewProvider _webViewProvider;
    }
}
