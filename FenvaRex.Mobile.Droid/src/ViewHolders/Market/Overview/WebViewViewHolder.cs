/*
 * Shows market information in a SimpleWebViewControl whose Url is bound one way from an
 * IMarketDetailsWebViewPO. When the data context is also an IMarketInformationTabPO, its
 * JavaScript event handlers are handed to the control. Theme colors for the background and
 * progress indicator are applied only when the context is an IMarketDetailsWebViewPO. The control
 * is disposed with the holder.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.Web;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market.Overview
{
    public class WebViewViewHolder : AsyncViewHolderBase
    {
        private SimpleWebViewControl _webView;

        public WebViewViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId) 
            : base(itemView, bindingContext, null, context, contentLayoutId)
        {
        }

        public WebViewViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        protected override void SetupViewProperties()
        {
            // The type check gates the theming, so rows with any other data context keep the
            // control's default colors.
            if (DataContext is not IMarketDetailsWebViewPO viewModel) return;
            
            _webView.SetBackgroundColor("backgroundColor");
            // The progress color is read from the theme repository and converted to an Android
            // color. The background color is passed to the extension as a theme key.
            _webView.SetProgressColor(ThemeRepositoryLocator.Repository["ctaPrimaryBackgroundColor"].ToAndroidColor());
        }

        protected override void Bind()
        {
            var bindingSet = this.CreateBindingSet<WebViewViewHolder, IMarketDetailsWebViewPO>();
            // OneWay means Url changes flow to the control and nothing flows back.
            bindingSet.Bind<SimpleWebViewControl>(_webView)
                .For(view => view.Url)
                .To(po => po.Url)
                .OneWay();

            //If the market is a ObsaTo Rated market
            //then add the javascript event handlers to the web view
            //the web view uses these to update the various bid, offer and changes 
            //costs of that specific market
            var obsaToRatedMarket = DataContext as IMarketInformationTabPO;
            
            if (obsaToRatedMarket != null)
            {
                // The handlers are assigned directly rather than bound, so they reflect the data
                // context as it was when Bind ran.
                _webView.JavaScriptEventHandlers = obsaToRatedMarket.JavaScriptEventHandlers;
            }

            // Apply activates only the Url binding; the handlers were already set above.
            bindingSet.Apply();
        }

        protected override void InitializeFields()
        {
            _webView = ItemView.FindViewById<SimpleWebViewControl>(Resource.Id.view_obsato_rated_market_information_web_view);
        }

        protected override void Dispose(bool disposing)
        {
            _webView?.Dispose();
            base.Dispose(disposing);
        }
    }
}
