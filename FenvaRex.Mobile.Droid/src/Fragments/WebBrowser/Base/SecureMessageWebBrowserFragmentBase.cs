/*
 * When the bound PostUrl gets a non-empty value, the view model's Html is loaded into the WebView.
 * Each finished navigation then runs a script that submits the element with id smPostForm. The
 * order is: the binding sets PostUrl, the HTML is loaded, the load finishes, and the form is
 * submitted.
 */
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Controls.Base;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser.Base
{
    public class SecureMessageWebBrowserFragmentBase<TViewModel> : WebBrowserFragmentBase<TViewModel>
        where TViewModel : SecureMessageWebBrowserViewModelBase
    {
        /// <summary>
        /// Backing field only. Loading is started by the setter.
        /// </summary>
        private string _postUrl;

        protected override int FragmentId => 2131493010;

        protected override int WebViewContainerId => 2131297280;

        protected override bool ShouldWebViewInterceptTouches => false;

        protected override bool IsBottomBarVisible => false;

        public string PostUrl
        {
            get => _postUrl;
            // Every assignment starts a load attempt, even if the value is unchanged.
            set
            {
                _postUrl = value;
                LoadPostRequest();
            }
        }

        /// <summary>
        /// OnCreateView creates the WebView before it calls Bind, so LoadPostRequest finds a
        /// WebView when the bound value first arrives.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<WebBrowserFragmentBase<TViewModel>, TViewModel> set)
        {
            base.Bind(set);
            
            set.Bind(this)
                .For(v => v.PostUrl)
                .To(vm => vm.PostUrl);
        }
        
        protected override void AttachEvents()
        {
            base.AttachEvents();
            // Subscribes only if the client is an EventNotifyingWebViewClient, the same condition
            // the base class uses.
            if (WebView.WebViewClient is EventNotifyingWebViewClient client)
            {
                client.NavigationFinished += EventNotifyingWebViewClientOnNavigationFinished;
            }
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            if (WebView.WebViewClient is EventNotifyingWebViewClient client)
            {
                client.NavigationFinished -= EventNotifyingWebViewClientOnNavigationFinished;
            }
        }

        /// <summary>
        /// The success flag e is ignored, so the submit script runs after every finished
        /// navigation.
        /// </summary>
        private void EventNotifyingWebViewClientOnNavigationFinished(object sender, bool e)
        {
            WebView.EvaluateJavascript("document.getElementById(\"smPostForm\").submit();", null);
        }

        private void LoadPostRequest()
        {
            if (string.IsNullOrEmpty(PostUrl) || WebView == null)
            {
                return;
            }

            // PostUrl only gates this call; the page content comes entirely from the view model's
            // Html.
            var html = ViewModel.Html;
            WebView.LoadHtmlText(html);
        }
    }
}
