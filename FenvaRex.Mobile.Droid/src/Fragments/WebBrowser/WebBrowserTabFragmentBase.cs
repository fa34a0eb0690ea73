/*
 * Tab variant of the browser fragment. After the base builds the view, it drops the toolbar's
 * navigation icon unless a subclass enables ShouldToolBarHaveNavigation.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser
{
    public class WebBrowserTabFragmentBase<TViewModel> : WebBrowserFragmentBase<TViewModel>
        where TViewModel : class, IWebBrowserViewModel
    {
        /// <summary>
        /// These get-only auto-properties have no initializer, so they are 0 or false unless a
        /// subclass overrides them.
        /// </summary>
        protected override int FragmentId { get; }
        protected override int WebViewContainerId { get; }
        protected override bool ShouldWebViewInterceptTouches { get; }
        protected virtual bool ShouldToolBarHaveNavigation { get; }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Uses the base default of false, so the icon is removed whenever a toolbar exists.
            if (!ShouldToolBarHaveNavigation && Toolbar != null)
            {
                Toolbar.NavigationIcon = null;
            }
            
            return FragmentView;
        }
    }
}
