/*
 * Shows a compact trade ticket made of a recycler list of confirmation items and a place-trade
 * button styled by trade direction. When the market cannot be traded, an overlay of a background,
 * a label and a button is shown. Views are bound to the ticket view model through MvvmCross. When
 * the fragment resumes after a pause, any pending quote is cancelled with a snackbar.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Adapters.Transactions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments {
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.RequestBottomNavigationContainer, false,
        Resource.Animator.fragment_slide_close_enter,
        Resource.Animator.fragment_slide_close_exit,
        Resource.Animator.fragment_slide_close_enter,
        Resource.Animator.fragment_slide_close_exit,
        int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("fenvarex.mobile.droid.fragments.MiniTradeTicketFragment")]
    public class MiniTradeTicketFragment : FragmentBase<MiniTradeTicketViewModel> {
        protected override bool IsBottomBarVisible => false;
        protected override int FragmentId => Resource.Layout.fragment_mini_trade_ticket;

        private View UnableToTradeBackgroundView => FindViewById<View>(Resource.Id.UnableToTradeBackgroundView);
        private CiTextView UnableToTradeLabel => FindViewById<CiTextView>(Resource.Id.UnableToTradeLabel);
        private CiButton UnableToTradeButton => FindViewById<CiButton>(Resource.Id.UnableToTradeButton);
        private CiButton PlaceTradeButton => FindViewById<CiButton>(Resource.Id.PlaceTradeButton);
        private Group UnableToTradeBackgroundViewsVisibilityGroup => FindViewById<Group>(Resource.Id.UnableToTradeBackgroundViewsVisibilityGroup);

        /// <summary>
        /// Created in OnCreateView; the Bind override binds its ItemsSource.
        /// </summary>
        private SubscribingRecyclerAdapter _adapter;
        /// <summary>
        /// Set in OnPause and cleared in OnResume, so only a resume that follows a pause cancels
        /// the quote, not the first resume.
        /// </summary>
        private bool _paused;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreateView(inflater, container, savedInstanceState);

            var recyclerView = FindViewById<CiRecyclerView>(Resource.Id.recyclerView);
            // Assigned before Bind() runs, because the binding override below targets this field.
            _adapter = new MiniTradeTicketAdapter(BindingContext) {
                ItemTemplateSelector = new MiniTradeTicketOptionsTemplateSelector()
            };
            recyclerView.SetAdapter(_adapter, false);

            Bind();

            return FragmentView;
        }

        public override void OnPause() {
            base.OnPause();

            _paused = true;
        }

        public override void OnResume() {
            base.OnResume();

            if (_paused) {
                ViewModel?.TradeViewModel?.CancelQuoteWithSnackbar();
            }

            _paused = false;
        }

        protected override void SetupColors() {
            // The colour is looked up by theme key and converted to an Android colour.
            UnableToTradeBackgroundView.SetBackgroundColor(ThemeRepositoryLocator.Repository["miniTradeTicketBackgroundColor"].ToAndroidColor());
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<MiniTradeTicketViewModel>, MiniTradeTicketViewModel> set) {
            // Items come from the nested confirmation view model.
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.MiniTradeTicketConfirmationViewModel.TransactionConfirmationItems);

            // The Group shows or hides all the unable-to-trade views together; true gives Visible.
            set.Bind(UnableToTradeBackgroundViewsVisibilityGroup).For(v => v.Visibility).To(vm => vm.UnableToTrade).WithConversion<MvxVisibilityValueConverter>();
            // The label text, the button's enabled state and the button's text all derive from
            // MarketStatus through separate converters.
            set.Bind(UnableToTradeLabel).For(v => v.Text).To(vm => vm.MarketStatus).WithConversion<MarketStatusSummaryToInfoTextConverter>();
            set.Bind(UnableToTradeButton).For(v => v.Enabled).To(vm => vm.MarketStatus).WithConversion<MarketStatusSummaryToUnableToTradeButtonEnabledConverter>();
            set.Bind(UnableToTradeButton).For(v => v.BindClick()).To(vm => vm.CallCustomerServiceCommand);
            set.Bind(UnableToTradeButton).For(v => v.Text).To(vm => vm.MarketStatus).WithConversion(new MarketStatusSummaryToUnableToTradeButtonTextConverter());

            // The button style follows the trade direction through its converter.
            set.Bind(PlaceTradeButton).For(v => v.ButtonStyle).To(vm => vm.Direction).WithConversion(new DirectionToMiniTradeButtonStyleConverter());
        }
    }
}
