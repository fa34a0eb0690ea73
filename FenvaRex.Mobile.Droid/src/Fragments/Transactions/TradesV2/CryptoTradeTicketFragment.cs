/*
 * Shows the trade ticket for a crypto market as an MvvmCross fragment. OnViewCreated rebuilds the
 * list of layouts before the base call. InitializeViewFields finds the views and sets up the
 * order-type tab view and its pager adapter. Bind then connects those views to the view model; it
 * reads _orderTypeTabs and its ViewPagerAdapter, so it depends on InitializeViewFields having run
 * first. Handlers for tab selection, the view model's refresh interaction and toolbar long-press
 * are attached and detached in pairs, and a tab selection or refresh request makes the adapter
 * build the selected tab's content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App.TabView;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Models;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.TradeTicketV2.Application.Converters;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;
using SOLRIRO.TradeTicketV2.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.TradesV2
{
    /// <summary>
    /// Presented in the shell's navigation host and added to the back stack; it also acts as the
    /// toolbar's long-click listener.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.navigation_host, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.CryptoTradeTicketFragment")]
    public class CryptoTradeTicketFragment : MarketDirectionWithChartFragmentBase<CryptoTradeTicketViewModel>, View.IOnLongClickListener
    {
        private FixedWidthTabView _orderTypeTabs;
        private TradeTicketViewPagerAdapter _orderTypeTabsAdapter;
        private CiButton _placeTradeButton;
        private global::FenvaRex.Mobile.Droid.Controls.Transactions.Base.OrderSummaryViewBase _orderSummaryEstimationBar;
        private CiButton _tryAgainButton;
        private CiButton _cancelButton;

        private LinearLayout _cryptoDisclaimerContainer;
        private CiTextView _cryptoDisclaimerTextView;
        private CiTextView _cryptoExplanatoryParagraphTextView;
        private CiTextView _cryptoProceedsTextView;
        private ImageView _cryptoHashLogo;

        /// <summary>
        /// Kept so the refresh handler can be removed from the same instance it was added to, in
        /// the property setter and in DetachEvents.
        /// </summary>
        private ICiInteraction _refreshViewInteraction;
        /// <summary>
        /// Starts as true so the tabs are usable until the EditEnabled binding says otherwise.
        /// </summary>
        private bool _isTabsInteractionEnabled = true;

        protected override IList<InflatableViewInfo> ContentInfos { get; } = new List<InflatableViewInfo>();

        /// <summary>
        /// Bound to the view model's EditEnabled. The setter also stores the value when the tabs do
        /// not exist yet, and InitializeViewFields applies the stored value once they are created.
        /// </summary>
        public bool IsTabsInteractionEnabled
        {
            get => _isTabsInteractionEnabled;
            set
            {
                _isTabsInteractionEnabled = value;
                if (_orderTypeTabs is not null)
                {
                    _orderTypeTabs.TabBar.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Moves the subscription from the old interaction to the new one, so replacing it never
        /// leaves the handler on the previous instance. Assigning null only unsubscribes.
        /// </summary>
        public ICiInteraction RefreshViewInteraction
        {
            get => _refreshViewInteraction;
            set
            {
                if (_refreshViewInteraction is not null)
                {
                    _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;
                }

                _refreshViewInteraction = value;

                if (_refreshViewInteraction is not null)
                {
                    _refreshViewInteraction.Requested += RefreshViewInteractionOnRequested;
                }
            }
        }

        protected override bool ShouldDelayOnInflated => true;

        protected override bool IsBottomBarVisible => false;

        protected override bool ShouldShowSpotlightOnResume => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call's return value is ignored and FragmentView is returned instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            AllowOnlyPortraitMode();
            AdjustToolbarTitleHorizontalPosition();

            return FragmentView;
        }

        public override bool CanShowSpotlight()
        {
            // True only when the base allows a spotlight and the current order type's spotlight
            // has not been shown yet.
            return base.CanShowSpotlight() && CanShowSpotlightForCurrentSegment();
        }

        public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            if (!CanShowSpotlight())
            {
                return await Task.FromResult<SpotlightOrchestratorBase>(null);
            }

            // Waits half a second before reading the selected tab view and the indicator that the
            // spotlight points at.
            await Task.Delay(500);

            var selectableView = _orderTypeTabs.TabBar.SelectedView;
            var indicator = _orderTypeTabs.TabBar.Indicator;

            // CurrentSegment must implement ITradeTicketOrderTypePOBase, because its
            // TransactionType chooses which spotlight is shown.
            return await TradeTicketV2SpotlightHelper.ShowTradeTicketV2Spotlight(selectableView, indicator, (ViewModel.CurrentSegment as ITradeTicketOrderTypePOBase).TransactionType, IsVisible);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Cleared before adding, so a second OnViewCreated for a recreated view does not
            // append the same entries twice; the list is complete before the base call.
            ContentInfos.Clear();
            ContentInfos.AddRange(new List<InflatableViewInfo>
            {
                new InflatableViewInfo(Resource.Layout.crypto_trade_ticket_container_layout, ContentContainerResourceId, -1)
                {
                    // The direction selector is nested inside the crypto container and goes into
                    // its lin_base_trade_tool_container view.
                    Children =
                    {
                        new InflatableViewInfo(Resource.Layout.trade_direction_selector_layout, Resource.Id.lin_base_trade_tool_container, -1)
                    }
                },
                new InflatableViewInfo(Resource.Layout.trade_ticket_bottom_container, BottomContainerResourceId, -1),
                new InflatableViewInfo(Resource.Layout.trade_ticket_bottom_hide_container, OverBottomContainerResourceId, 0),
            });

            base.OnViewCreated(view, savedInstanceState);
        }

        public bool OnLongClick(View v)
        {
            // Market id is null when either ViewModel or Market is null. Returning false tells
            // Android the long click was not consumed.
            QAMarketTools.ShowQAMarketTool(ViewModel?.Market?.Id);
            return false;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<CryptoTradeTicketViewModel>, CryptoTradeTicketViewModel> set)
        {
            // Base bindings are added first, and this fragment's bindings are added to the same
            // set.
            base.Bind(set);

            // The tab strip and the pager adapter share CollectionItems, so tab N and page N
            // describe the same order type.
            set
                .Bind(_orderTypeTabs)
                .For(v => v.TabsItemsSource)
                .To(vm => vm.TradeTicketOrderTypesPO.CollectionItems);

            set
                .Bind(_orderTypeTabs)
                .For(v => v.SelectedTab)
                .To(vm => vm.TradeTicketOrderTypesPO.SelectedCollectionItem);

            set
                .Bind(_orderTypeTabs.ViewPagerAdapter)
                .For(v => v.ItemsSource)
                .To(vm => vm.TradeTicketOrderTypesPO.CollectionItems);

            // The button label comes from the transaction type, and its style comes from the
            // buy/sell direction; false is passed as the style converter's parameter.
            set
                .Bind(_placeTradeButton)
                .For(v => v.Text)
                .To(vm => vm.TransactionType)
                .WithConversion<TransactionTypeWithDirectionV2ToButtonStringConverter>();

            set
                .Bind(_placeTradeButton)
                .For(v => v.ButtonStyle)
                .To(vm => vm.CurrentDirection)
                .WithConversion<DirectionToButtonStyleConverter>(false);

            // The summary bar's DataContext follows CurrentSegment through the converter, so
            // switching order type swaps the summary shown.
            set
               .Bind(_orderSummaryEstimationBar)
               .For(v => v.DataContext)
               .To(vm => vm.CurrentSegment)
               .WithConversion<TradeTicketOrderTypeToOrderSummaryV2Converter>();

            set
                .Bind(_placeTradeButton)
                .To(vm => vm.PlaceTradeCommand);

            // Binds to the fragment itself; when EditEnabled is false the property setter disables
            // the tab bar.
            set
                .Bind(this)
                .For(v => v.IsTabsInteractionEnabled)
                .To(vm => vm.EditEnabled);

            // The banner shows or hides depending on whether CurrentError is null, and its message
            // is read from CurrentError.
            set
                .Bind(ErrorBanner)
                .For(v => v.Visibility)
                .To(vm => vm.CurrentError)
                .WithConversion<ObjectIsNullToVisibilityConverter>()
                .OneWay();

            set
                .Bind(ErrorBanner)
                .For(v => v.Message)
                .To(vm => vm.CurrentError.Message)
                .OneWay();

            // Try Again and Cancel both follow CanRetry, so they appear and disappear together
            // (see the Cancel binding below).
            set
                .Bind(_tryAgainButton)
                .For(v => v.Visibility)
                .To(vm => vm.CanRetry)
                .WithConversion<MvxVisibilityValueConverter>();

            set
                .Bind(_tryAgainButton)
                .To(vm => vm.TryAgainCommand);

            set
                .Bind(_cancelButton)
                .To(vm => vm.CancelCommand);

            set.Bind(_cancelButton).For(v => v.Visibility).To(vm => vm.CanRetry).WithConversion<MvxVisibilityValueConverter>();

            // Visibility and the busy state of the place-trade button are driven separately, by
            // IsMainButtonVisible and IsBusy.
            set
                .Bind(_placeTradeButton)
                .For(v => v.Visibility)
                .To(vm => vm.IsMainButtonVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            set
                .Bind(_placeTradeButton)
                .For(v => v.IsBusy)
                .To(vm => vm.IsBusy);

            set
                .Bind(_orderSummaryEstimationBar)
                .For(v => v.Visibility)
                .To(vm => vm.TradeCostVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            // ViewStates.Gone is passed so a hidden disclaimer takes no layout space.
            set.Bind(_cryptoDisclaimerContainer)
                .For(v => v.Visibility)
                .To(vm => vm.IsDisclaimerVisible)
                .WithConversion<MvxVisibilityValueConverter>(ViewStates.Gone)
                .Mode(MvxBindingMode.OneWay);

            set
                .Bind(_cryptoProceedsTextView)
                .For(v => v.Text)
                .To(vm => vm.ProceedsDisclaimer)
                .Mode(MvxBindingMode.OneWay);

            // The same ProceedsDisclaimer value sets both the text and the visibility, so the view
            // hides according to the text's value.
            set
                .Bind(_cryptoProceedsTextView)
                .For(v => v.Visibility)
                .To(vm => vm.ProceedsDisclaimer)
                .WithConversion<TextToVisibilityConverter>();

            // End Bindings
            RefreshViewInteraction = ViewModel.RefreshViewInteraction;
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();

            // These texts are assigned directly, not bound, so they are set only when SetupTexts
            // runs.
            var localizationProvider = ViewModel.LocalizationProvider;
            var themeRepository = ThemeRepositoryLocator.Repository;

            _cryptoDisclaimerTextView.Text = localizationProvider["CryptocurrencyServicesPoweredBy"];
            // Null when ZeroHashDisclaimer is null, which leaves the paragraph with no text.
            _cryptoExplanatoryParagraphTextView.Text = ViewModel.ZeroHashDisclaimer?.BottomDisclaimer;

            // The logo drawable is picked by name for the active theme: the dark variant for
            // Theme.Dark, the light variant for any other theme.
            var zeroHashLogoResourceName = themeRepository.CurrentTheme == Theme.Dark
                ? "zerohash_logo_dark"
                : "zerohash_logo_light";

            // Looks up the drawable id from its resource name, which then goes to the image view.
            var resourceId = Resources.GetDrawableByName(zeroHashLogoResourceName);

            _cryptoHashLogo.SetImageResource(resourceId);

            _cancelButton.Text = localizationProvider["Cancel"];
            _tryAgainButton.Text = localizationProvider["TryAgain"];
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // Removing before adding keeps exactly one handler even when AttachEvents runs more
            // than once.
            if (_orderTypeTabs?.TabBar is not null)
            {
                _orderTypeTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
                _orderTypeTabs.TabBar.PropertyChanged += TabBarOnPropertyChanged;
            }

            // The handler is removed before it is added. The RefreshViewInteraction setter also
            // subscribes, so the two paths together attach the handler only once.
            if (_refreshViewInteraction is not null)
            {
                _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;
                _refreshViewInteraction.Requested += RefreshViewInteractionOnRequested;
            }

            // Routes toolbar long-presses to OnLongClick.
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            // Mirrors AttachEvents, so a detached fragment no longer reacts to tab changes or
            // refresh requests.
            if (_orderTypeTabs?.TabBar is not null)
            {
                _orderTypeTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
            }

            if (_refreshViewInteraction is not null)
            {
                _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;
            }

            // Clearing the listener drops the toolbar's reference to this fragment.
            Toolbar.SetOnLongClickListener(null);
        }

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _orderTypeTabs = FragmentView.FindViewById<FixedWidthTabView>(Resource.Id.order_type_tabs);
            // Both the visible tab count and the pager's offscreen limit equal the number of order
            // types; with four types, four tabs fit and every page stays retained.
            _orderTypeTabs.MaxVisibleTabs = ViewModel.TradeTicketOrderTypesPO.CollectionItems.Count;
            // The tab view gets the fragment's Android binding context.
            _orderTypeTabs.BindingContext = BindingContext as IMvxAndroidBindingContext;
            // The adapter is built here and assigned to the tab view a few lines below, before the
            // tab bar's enabled state is applied.
            _orderTypeTabsAdapter = CreateViewPagerAdapter();
            _orderTypeTabs.ViewPager.OffscreenPageLimit = ViewModel.TradeTicketOrderTypesPO.CollectionItems.Count;
            _orderTypeTabs.ViewPager.OverScrollMode = OverScrollMode.Never;
            _orderTypeTabs.ViewPagerAdapter = _orderTypeTabsAdapter;
            _orderTypeTabs.UseSmoothScrolling = false;
            // Applies a value stored by IsTabsInteractionEnabled before the tabs existed.
            _orderTypeTabs.TabBar.Enabled = IsTabsInteractionEnabled;

            _orderSummaryEstimationBar = FragmentView.FindViewById<global::FenvaRex.Mobile.Droid.Controls.Transactions.Base.OrderSummaryViewBase>(Resource.Id.order_summary_bar);
            _placeTradeButton = FragmentView.FindViewById<CiButton>(Resource.Id.btn_place_trade);
            _tryAgainButton = FragmentView.FindViewById<CiButton>(Resource.Id.btn_try_again);
            _cancelButton = FragmentView.FindViewById<CiButton>(Resource.Id.cancel_btn);

            _cryptoDisclaimerContainer = FragmentView.FindViewById<LinearLayout>(Resource.Id.lin_crypto_disclaimer_container);
            _cryptoDisclaimerTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.tv_crypto_disclaimer);
            _cryptoExplanatoryParagraphTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.tv_crypto_explanatory_paragraph);
            _cryptoProceedsTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.tv_crypto_proceeds_disclaimer);
            _cryptoHashLogo = this.FindViewById<ImageView>(Resource.Id.img_crypto_hash_logo);
        }

        protected override void OnKeyboardStateChanged(bool isKeyBoardVisible)
        {
            base.OnKeyboardStateChanged(isKeyBoardVisible);
            // Forwards the keyboard state to the view model after the base handles it.
            ViewModel.IsKeyBoardVisible = isKeyBoardVisible;
        }

        /// <summary>
        /// Each of the four order types has its own spotlight screen, and the result is true only
        /// if that screen has not been shown. For example, Limit with TradeTicketV2Limit already
        /// shown gives false, and any other transaction type gives false.
        /// </summary>
        private bool CanShowSpotlightForCurrentSegment()
        {
            switch ((ViewModel.CurrentSegment as ITradeTicketOrderTypePOBase).TransactionType)
            {
                case TransactionTypeV2.MarketOrder when !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketV2MarketOrder):
                    return true;
                case TransactionTypeV2.Stop when !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketV2Stop):
                    return true;
                case TransactionTypeV2.Limit when !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketV2Limit):
                    return true;
                case TransactionTypeV2.TrailingStop when !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketV2TrailingStop):
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Handles only "SelectedItem" changes. Selecting the third tab calls
        /// CreateTabContentView(2) for that page.
        /// </summary>
        private void TabBarOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SelectedItem")
            {
                return;
            }

            _orderTypeTabsAdapter.CreateTabContentView(_orderTypeTabs.TabBar.SelectedIndex);
        }

        private TradeTicketViewPagerAdapter CreateViewPagerAdapter()
        {
            // The adapter receives the view model's initial tab index and ShowSpotlight as a
            // callback.
            return new TradeTicketViewPagerAdapter(Context, BindingContext as IMvxAndroidBindingContext, ViewModel.InitialSelectedItemIndex, ShowSpotlight);
        }

        private void RefreshViewInteractionOnRequested(object sender, EventArgs e)
        {
            // Notifies the adapter that its data changed, then rebuilds the content of the
            // currently selected tab.
            _orderTypeTabsAdapter?.NotifyDataSetChanged();
            _orderTypeTabsAdapter?.CreateTabContentView(_orderTypeTabs.TabBar.SelectedIndex);
        }
    }
}
