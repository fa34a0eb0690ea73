/*
 * Nib-loaded collection view cell that also serves as a WebKit script message handler and a
 * key-value observer. It exposes an activity indicator and a container view as outlets, and offers
 * public Prepare and CellDisplayingEnded methods for its owner to call. Its private helpers cover
 * colours, showing and hiding the indicator, and evaluating a JavaScript string.
 */
using System;
using Foundation;
using UIKit;
using WebKit;
using MvvmCross.Commands;
using MvvmCross.Binding.BindingContext;
using FFImageLoading.Platform;
using FenvaRex.Mobile.CoreViewModels.MenuViewModel;
using FenvaRex.Mobile.Cory.Infrastructure;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Colors;
using FenvaRex.Mobile.iOS.CoryAddons.Helpers;
using FenvaRex.Mobile.iOS.CoryAddons.Extensions;
using FenvaRex.Mobile.iOS.Services.DIContainer.Interfaces;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Base;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.Core.Constants;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Menu
{
    [Register(nameof(InboxCampaignCollectionViewCell))]
    public class InboxCampaignCollectionViewCell : MvxCollectionViewCell, IWKScriptMessageHandler
    {
        #region Outlets

        [Outlet]
        UIActivityIndicatorView ActivityIndicator { get; set; }

        [Outlet]
        UIView InboxCampaignViewControllerContainer { get; set; }

        #endregion

        #region View

        public override void AwakeFromNib() { }

        public void Prepare() { }

        /// <summary>
        /// Key-value observing callback: Foundation calls it for each key path this object has been
        /// registered to observe on another object.
        /// </summary>
        public override void ObserveValue(Foundation.NSString keyPath, Foundation.NSObject ofObject, Foundation.NSDictionary change, nint context) { }

        public void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message) { }

        public void CellDisplayingEnded() { }

        void SetColors() { }

        void ShowActivityIndicator() { }

        void HideActivityIndicator() { }

        #endregion

        #region Helper

        void EvaluateJavaScript(string script) { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}
