/*
 * Full-screen disclosure page that shows HTML text in a web view taken from a provider and closes
 * through its OK button. OnCreateView finds the button. AttachEvents gets the web view for this
 * view model type, places it in the container, and then binds. The binding ties the button to the
 * close command and loads the disclosure text. DetachEvents takes the web view back out of the
 * container.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Interfaces.Infrastructure;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Services.WebBrowser;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Libs.Miscellaneous.Abstractions;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.TradeTicketV2.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Disclosures
{
    [CiDetailPresentation(
        typeof(Core.ViewModels.ShellViewModel),
        Resource.Id.content,
        AddToBackStack = true
    )]
    [Register("fenvarex.mobile.droid.fragments.ZeroHashDisclosureFragment")]
    public class ZeroHashDisclosureFragment : FragmentBase<ZeroHashDisclosureViewModel>
    {
        #region Methods
        protected override void Bind(MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<ZeroHashDisclosureViewModel>, ZeroHashDisclosureViewModel> set)
        {
            base.Bind(set);
            // Uses the button found in InitializeViewFields, so that must run before binding.
            set.Bind(_okButton)
                .To(vm => vm.CloseCommand);
            // Requires AttachEvents to have set WebView first, which is why it resolves and adds
            // the web view before calling Bind.
            WebView.LoadHtmlText(ViewModel.DisclosureText);
        }

        protected override void SetupColors()
        {
            base.SetupColors();
            _okButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.BlueOutline;
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            // The label comes from the localization provider under the key "Ok".
            _okButton.Text = ViewModel.LocalizationProvider["Ok"];
        }
        #endregion
        #region Constant fields
        protected override int FragmentId => Resource.Layout.zero_hash_disclosure_fragment;

        protected override bool IsBottomBarVisible => false;

        protected override bool IsToolbarSeparatorVisible => false;

        protected override bool ShouldShowBackArrow => false;

        #endregion

       #region Private Properties

        private TouchInterceptingWebView WebView { get; set; }

        private FrameLayout WebViewContainer => FindViewById<FrameLayout>(Resource.Id.zhWebView);

        #endregion

        #region Public methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            _ = base.OnCreateView(inflater, container, savedInstanceState);

            InitializeViewFields();

            return FragmentView;
        }

        #endregion

        #region Protected methods

        protected override void AttachEvents()
        {
            base.AttachEvents();

            var webViewProvider = Mvx.IoCProvider.Resolve<IWebViewProvider>();
            // The provider is asked per view model type, so the web view may come from the
            // provider and not be created new for this fragment.
            WebView = webViewProvider.GetWebViewFor(typeof(ZeroHashDisclosureViewModel));
            WebViewContainer?.AddView(WebView);

            Bind();
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            // Removed here so the same web view can be placed in another container later.
            WebViewContainer.RemoveView(WebView);
        }

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _okButton = FindViewById<CiButton>(Resource.Id.zhDisclosureButtonOk);
        }
        #endregion
        private CiButton _okButton;
    }
}
