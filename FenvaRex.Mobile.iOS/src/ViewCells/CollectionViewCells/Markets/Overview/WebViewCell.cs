/*
 * Provides a bindable collection cell that hosts web content and receives messages posted from the
 * page's JavaScript through WebKit's script message handler protocol. Callers give it a Url and a
 * map of event handlers; outside code can set both but not read them back. The cell also supports
 * pausing and resuming and reacts when navigation starts and finishes.
 */
using Foundation;
using System;
using UIKit;
using WebKit;
using CoreGraphics;
using FenvaRex.Mobile.Core.Actions.Bag;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using FenvaRex.Mobile.Core.Interfaces;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Shared.Infrastructure.Interfaces.Services.Config;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Constants.ConfigKeys;
using FenvaRex.Mobile.Core.Constants.TimeFrames;
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets;
using System.Reactive.Linq;
using System.Collections.Generic;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets.Overview
{
    public class WebViewCell : MvxCollectionViewCell, IPauseResume, IWKScriptMessageHandler
    {
        /// <summary>
        /// Keys are strings and each handler takes one string argument. Outside code can assign the
        /// map but never read it back.
        /// </summary>
        public IDictionary<string, System.Action<string>> JavaScriptEventHandlers { private get; set; }

        public string Url { set; private get; }

        public override void WillMoveToWindow(UIWindow window)
        {
        }

        #region IPauseResume Member

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        #endregion

        #region IWKScriptMessageHandler Member

        /// <summary>
        /// WebKit calls this when page script posts a message to a handler name registered on the
        /// content controller.
        /// </summary>
        public void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message)
        {
        }
        
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        void DoPause()
        {
        }

        void Bind()
        {
        }

        void CreateLayout()
        {
        }

        void NaviDelegateOnNavigationStarted(object sender, bool e)
        {
        }

        void NaviDelegateOnNavigationFinished(object sender, bool e)
        {
        }

        static WebViewCell()
        {
        }
    }
}
