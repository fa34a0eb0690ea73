/*
 * Drives an Android trade-ticket screen whose order types appear as tabs over a view pager, with a
 * trade-cost summary bar and an error panel with retry and cancel buttons below. OnViewCreated
 * registers the layouts to inflate before the base call. InitializeViewFields finds the views and
 * creates the pager adapter, and it must run before Bind, which binds the adapter assigned there.
 * The adapter is shared state: tab-selection changes and refresh requests from the view model both
 * make it rebuild the selected tab's content. Spotlight hints are offered only for transaction
 * types whose hint has not yet been shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums.Controls;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Common;
using FenvaRex.Mobile.Core.Events.Controls.Shared;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Market;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Controls.App.TabView;
using FenvaRex.Mobile.Droid.Controls.Transactions.Base;
using FenvaRex.Mobile.Droid.Core.Helpers;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Base.Interfaces;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.LayoutProviders;
using FenvaRex.Mobile.Droid.Models;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using FenvaRex.Mobile.Shared.Components.Miscellaneous;
using FenvaRex.Mobile.Shared.Components.Navigation;
using FenvaRex.Mobile.Shared.Infrastructure.Trade.TradeV2.CashEquity;
using FenvaRex.Mobile.Shared.Infrastructure.Trade.Calculators;
using FenvaRex.Mobile.Shared.Infrastructure.Trade.TradeV2.Interactors;
using Infrastructure.Trade.Calculators;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using SOLRIRO.FenvaRex.Common.Context.Providers.Accounts;
using SOLRIRO.TradeTicketV2.Application.ViewModels;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.CashEquity;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;
using Google.Android.Material.TextField;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using SOLRIRO.TradeTicketV2.Contracts.Factories;
using SOLRIRO.TradeTicketV2.Contracts.DTOs;
using SOLRIRO.TradeTicketV2.Application.Converters;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.TradesV2
{
    /// <summary>
    /// Presents into the shell's content frame, sliding in and out to the right in both directions,
    /// and is added to the back stack with an inclusive pop.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel),
    Resource.Id.framelayout_fragmentcontent,
    navigationBackStack: MvxPopBackStack.Inclusive,
    animationInBackwards: Resource.Animation.slide_in_right,
    animationOutBackwards: Resource.Animation.slide_out_right,
    animationInForwards: Resource.Animation.slide_in_right,
    animationOutForwards: Resource.Animation.slide_out_right,
    AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.CashEquityTradeTicketFragment")]
    public class CashEquityTradeTicketFragment : MarketDirectionWithChartFragmentBase<CashEquityTradeTicketViewModel>, View.IOnLongClickListener
    {
        /// <summary>
        /// Assigned in InitializeViewFields, so it is null until the views have been looked up.
        /// </summary>
        private FixedWidthTabView _orderTypeTabs;
        /// <summary>
        /// Kept so that tab selection and refresh requests can rebuild the selected tab's content.
        /// </summary>
        private TradeTicketViewPagerAdapter _orderTypeTabsAdapter;
        private CiButton _placeTradeButton;
        private OrderSummaryViewBase _orderSummaryEstimationBar;
        private CiButton _tryAgainButton;
        private CiButton _cancelButton;
        /// <summary>
        /// Optional in the layout: every use below null-checks it first.
        /// </summary>
        private CiTextView _cashEquityDisclaimerTextView;

        /// <summary>
        /// Starts true and is bound to the view model's EditEnabled.
        /// </summary>
        private bool _isTabsInteractionEnabled = true;
        public bool IsTabsInteractionEnabled
        {
            get => _isTabsInteractionEnabled;
            // Pushes the value to the tab bar only when it exists. InitializeViewFields copies the
            // stored value across, so a value set before the views exist is still applied.
            set
            {
                _isTabsInteractionEnabled = value;
                if (_orderTypeTabs != null)
                    _orderTypeTabs.TabBar.Enabled = value;
            }
        }

        private ICiInteraction _refreshViewInteraction;

        public ICiInteraction RefreshViewInteraction
        {
            get => _refreshViewInteraction;

            // Moves the Requested handler from the previous interaction to the new one, so
            // replacing the interaction leaves nothing subscribed to the old one.
            set
            {
                if (_refreshViewInteraction != null)
                    _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;

                _refreshViewInteraction = value;

                if (_refreshViewInteraction != null)
                    _refreshViewInteraction.Requested += RefreshViewInteractionOnRequested;
            }
        }

        protected override bool ShouldDelayOnInflated => true;
        protected override bool IsBottomBarVisible => false;
        protected override bool ShouldShowSpotlightOnResume => true;
        /// <summary>
        /// Empty at construction and filled in OnViewCreated.
        /// </summary>
        protected override IList<InflatableViewInfo> ContentInfos { get; } = new List<InflatableViewInfo>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call builds FragmentView, which is returned in place of the base call's
            // result.
            base.OnCreateView(inflater, container, savedInstanceState);
            AllowOnlyPortraitMode();
            AdjustToolbarTitleHorizontalPosition();
            return FragmentView;
        }

        /// <summary>
        /// Both conditions must hold: the base rules and an unseen hint for the current segment's
        /// transaction type.
        /// </summary>
        public override bool CanShowSpotlight() => base.CanShowSpotlight() && CanShowSpotlightForCurrentSegment();

        public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            if (!CanShowSpotlight())
                return await Task.FromResult<SpotlightOrchestratorBase>(null);

            // Waits half a second before reading the selected tab view and indicator that the hint
            // points at. CanShowSpotlight is not checked again after the wait.
            await Task.Delay(500);

            return await TradeTicketV2SpotlightHelper.ShowTradeTicketV2Spotlight(_orderTypeTabs.TabBar.SelectedView,
                                                                                 _orderTypeTabs.TabBar.Indicator,
                                                                                 ViewModel.CurrentSegment.TransactionType,
                                                                                 IsVisible);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Cleared first so a recreated view does not add the same entries to this instance's
            // list a second time. The list is filled before the base call, which reads it through
            // ContentInfos.
            ContentInfos.Clear();
            ContentInfos.AddRange(new List<InflatableViewInfo>
            {
                new InflatableViewInfo(Resource.Layout.view_fixed_width_tab_view, ContentContainerResourceId)
                {
                    // The tab item layout is inflated into the tab view's header child container.
                    Children = { new InflatableViewInfo(Resource.Layout.child_fixed_width_tab_item_view, Resource.Id.layout_tab_view_header_child) }
                },
                new InflatableViewInfo(GetTradeCostsBarId(), BottomContainerResourceId),
                new InflatableViewInfo(Resource.Layout.include_error_control_cash_equity_ticket, OverBottomContainerResourceId, 0)
            });

            base.OnViewCreated(view, savedInstanceState);
        }

        public bool OnLongClick(View v)
        {
            // Passes a null id when there is no view model or market. Returning false leaves the
            // long click unconsumed.
            QAMarketTools.ShowQAMarketTool(ViewModel?.Market?.Id);
            return false;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<CashEquityTradeTicketViewModel>, CashEquityTradeTicketViewModel> set)
        {
            base.Bind(set);

            // The tab bar and the pager adapter are bound to the same CollectionItems, so tab N
            // and page N describe the same order type.
            set.Bind(_orderTypeTabs)
            .For(v => v.TabsItemsSource)
            .To(vm => vm.TradeTicketOrderTypesPO.CollectionItems);

            set.Bind(_orderTypeTabs)
            .For(v => v.SelectedTab)
            .To(vm => vm.TradeTicketOrderTypesPO.SelectedCollectionItem);

            set.Bind(_orderTypeTabs.ViewPagerAdapter)
            .For(v => v.ItemsSource)
            .To(vm => vm.TradeTicketOrderTypesPO.CollectionItems);

            // Try-again and cancel share the CanRetry condition, so they are shown and hidden
            // together.
            set.Bind(_tryAgainButton)
            .For(v => v.Visibility)
            .To(vm => vm.CanRetry)
            .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_tryAgainButton)
            .To(vm => vm.TryAgainCommand);

            set.Bind(_cancelButton)
            .To(vm => vm.CancelCommand);

            set.Bind(_cancelButton)
                .For(v => v.Visibility)
                .To(vm => vm.CanRetry)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_placeTradeButton)
            .For(v => v.Text)
            .To(vm => vm.TransactionType)
            .WithConversion<TransactionTypeWithDirectionV2ToButtonStringConverter>();

            set.Bind(_placeTradeButton)
            .For(v => v.ButtonStyle)
            .To(vm => vm.CurrentDirection)
            .WithConversion<DirectionToButtonStyleConverter>(false);

            // The summary bar's data context is the current segment after conversion, so it
            // follows segment changes.
            set.Bind(_orderSummaryEstimationBar)
            .For(v => v.DataContext)
            .To(vm => vm.CurrentSegment)
            .WithConversion<TradeTicketOrderTypeToOrderSummaryV2Converter>();

            set.Bind(_placeTradeButton)
            .To(vm => vm.PlaceTradeCommand);

            // Binds to this fragment, so EditEnabled reaches the tab bar through the
            // IsTabsInteractionEnabled setter.
            set.Bind(this)
            .For(v => v.IsTabsInteractionEnabled)
            .To(vm => vm.EditEnabled);

            // Visibility follows CurrentError through ObjectIsNullToVisibilityConverter, and its
            // message comes from the same object.
            set.Bind(ErrorBanner)
            .For(v => v.Visibility)
            .To(vm => vm.CurrentError)
            .WithConversion<ObjectIsNullToVisibilityConverter>()
            .OneWay();

            set.Bind(ErrorBanner)
            .For(v => v.Message)
            .To(vm => vm.CurrentError.Message)
            .OneWay();

            set.Bind(_placeTradeButton)
            .For(v => v.Visibility)
            .To(vm => vm.IsMainButtonVisible)
            .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_placeTradeButton)
            .For(v => v.IsBusy)
            .To(vm => vm.IsBusy);

            set.Bind(_orderSummaryEstimationBar)
               .For(v => v.Visibility)
               .To(vm => vm.TradeCostVisible)
               .WithConversion<MvxVisibilityValueConverter>();

            // Bound only when the layout has the disclaimer view, with Gone passed as the
            // converter parameter.
            if (_cashEquityDisclaimerTextView != null)
            {
                set.Bind(_cashEquityDisclaimerTextView)
                    .For(v => v.Visibility)
                    .To(vm => vm.IsDisclaimerVisible)
                    .WithConversion<MvxVisibilityValueConverter>(ViewStates.Gone)
                    .OneWay();
            }

            // Assigned after the bindings. The setter subscribes the refresh handler.
            RefreshViewInteraction = ViewModel.RefreshViewInteraction;
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            var localizationProvider = ViewModel.LocalizationProvider;

            if (_cashEquityDisclaimerTextView != null)
            {
                // Both texts are looked up by key from the view model's localization provider.
                _cashEquityDisclaimerTextView.Text = localizationProvider["CashEquityDisclaimer"];
            }

            _cancelButton.Text = localizationProvider["Cancel"];
            _tryAgainButton.Text = localizationProvider["TryAgain"];
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // Removing before adding keeps a single handler on the tab bar even if AttachEvents
            // runs more than once.
            if (_orderTypeTabs?.TabBar != null)
            {
                _orderTypeTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;
                _orderTypeTabs.TabBar.PropertyChanged += TabBarOnPropertyChanged;
            }

            if (_refreshViewInteraction != null)
                _refreshViewInteraction.Requested += RefreshViewInteractionOnRequested;

            // Routes toolbar long clicks to OnLongClick.
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            // Mirrors AttachEvents, including clearing the toolbar listener.
            if (_orderTypeTabs?.TabBar != null)
                _orderTypeTabs.TabBar.PropertyChanged -= TabBarOnPropertyChanged;

            if (_refreshViewInteraction != null)
                _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;

            Toolbar.SetOnLongClickListener(null);
        }

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _orderTypeTabs = FragmentView.FindViewById<FixedWidthTabView>(Resource.Id.fixedWidthTabView);
            // Sizing both values from the order-type count shows every tab at once and keeps every
            // page alive. For example, with 3 order types there are 3 visible tabs and an
            // offscreen limit of 3, so switching tabs never discards a page.
            _orderTypeTabs.MaxVisibleTabs = ViewModel.TradeTicketOrderTypesPO.CollectionItems.Count;

            // The tab view uses the fragment's binding context so its item views can bind against
            // the same view model.
            _orderTypeTabs.BindingContext = BindingContext as IMvxAndroidBindingContext;
            _orderTypeTabsAdapter = CreateViewPagerAdapter();
            _orderTypeTabs.ViewPager.OffscreenPageLimit = ViewModel.TradeTicketOrderTypesPO.CollectionItems.Count;
            _orderTypeTabs.ViewPager.OverScrollMode = OverScrollMode.Never;
            _orderTypeTabs.ViewPagerAdapter = _orderTypeTabsAdapter;
            _orderTypeTabs.UseSmoothScrolling = false;
            // Applies any IsTabsInteractionEnabled value that was stored before the tab bar
            // existed.
            _orderTypeTabs.TabBar.Enabled = IsTabsInteractionEnabled;

            _orderSummaryEstimationBar = FragmentView.FindViewById<OrderSummaryViewBase>(Resource.Id.orderSummaryBar);

            _placeTradeButton = FragmentView.FindViewById<CiButton>(Resource.Id.button_place_trade);
            _tryAgainButton = FragmentView.FindViewById<CiButton>(Resource.Id.button_try_again);
            _cancelButton = FragmentView.FindViewById<CiButton>(Resource.Id.button_cancel);
            _cashEquityDisclaimerTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.textview_cash_equity_disclaimer);
        }

        protected override void OnKeyboardStateChanged(bool isKeyBoardVisible)
        {
            base.OnKeyboardStateChanged(isKeyBoardVisible);
            // Forwards the keyboard state so the view model can react to it.
            ViewModel.IsKeyBoardVisible = isKeyBoardVisible;
        }

        private bool CanShowSpotlightForCurrentSegment()
        {
            // Each handled transaction type maps to its own spotlight screen. Any other type falls
            // through to false, so no hint is shown.
            switch (ViewModel.CurrentSegment.TransactionType)
            {
                case TransactionTypeV2.CashEquity:
                    return !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketCashEquityDetailFragmentSpotlight);

                case TransactionTypeV2.OnMarketBuy:
                    return !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketOuterMarketDetailFragmentSpotlight);

                case TransactionTypeV2.InMarketBuy:
                    return !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketInnerMarketDetailFragmentSpotlight);

                case TransactionTypeV2.ExpressBuy:
                    return !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicketOneClickDetailFragmentSpotlight);
            }

            return false;
        }

        private void TabBarOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores all tab bar property changes except the selected item.
            if (e.PropertyName != "SelectedItem")
                return;

            // Builds the content for the newly selected index on demand.
            _orderTypeTabsAdapter.CreateTabContentView(_orderTypeTabs.TabBar.SelectedIndex);
        }

        /// <summary>
        /// Returns the express summary layout whatever the segment is.
        /// </summary>
        private int GetTradeCostsBarId() => Resource.Layout.view_order_summary_express;

        /// <summary>
        /// The adapter receives the view model's initial tab index and ShowSpotlight as a callback.
        /// </summary>
        private TradeTicketViewPagerAdapter CreateViewPagerAdapter() =>
            new(Context, BindingContext as IMvxAndroidBindingContext,
                ViewModel.InitialSelectedItemIndex, ShowSpotlight);

        private void RefreshViewInteractionOnRequested(object sender, EventArgs e)
        {
            // Refreshes the pages first, then rebuilds the selected tab's content. If the adapter
            // has not been created yet, both calls are skipped, and the selected index is not
            // read.
            _orderTypeTabsAdapter?.NotifyDataSetChanged();
            _orderTypeTabsAdapter?.CreateTabContentView(_orderTypeTabs.TabBar.SelectedIndex);
        }
    }
}
