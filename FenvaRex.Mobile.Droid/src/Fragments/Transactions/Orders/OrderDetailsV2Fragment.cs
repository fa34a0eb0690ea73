/*
 * Shows an existing order for editing: a trade ticket with a chart header, order type tabs, a
 * summary estimation bar, delete and update buttons, and an optional disclaimer banner.
 * ContentInfos lists the layouts to inflate and the containers they go into; OnViewCreated adds or
 * removes the disclaimer entry before calling the base, so the list matches IsDisclaimerVisible.
 * The order type tabs are set up once per view, either after content inflation or on the view
 * model's UpdateUIInteraction, whichever finds the tabs view and view model ready first;
 * _initialized guards this. A long click on the toolbar opens the QA market tool for the order's
 * market.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App.TabView;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Models;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using FenvaRex.Mobile.Shared.Abstractions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.ValueConverters;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using Color = Android.Graphics.Color;
using Object = Java.Lang.Object;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Orders
{
    [CiDetailPresentation(typeof(ShellViewModel),
        Resource.Id.CenterContentContainer,
        enterAnimation: Resource.Animation.abc_fade_in_tt,
        exitAnimation: Resource.Animation.abc_slide_out_bottom_tt,
        popEnterAnimation: Resource.Animation.abc_fade_in_tt,
        popExitAnimation: Resource.Animation.abc_slide_out_bottom_tt,
        popBackAnimation: MvxPopBackStack.Inclusive,
        AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.OrderDetailsV2Fragment")]
    public class OrderDetailsV2Fragment : MarketDirectionWithChartFragmentBase<OrderDetailsV2ViewModel>, View.IOnLongClickListener
    {
        /// <summary>
        /// The order details layout goes into TradeTicketContainer, with the chart header nested
        /// into its ChartContainer, and the summary estimation goes into BottomContainer. The list
        /// stays mutable because AddDisclaimerIfRequired adds and removes an entry at runtime.
        /// </summary>
        protected override IList<InflatableViewInfo> ContentInfos { get; } = new List<InflatableViewInfo>
        {
            new InflatableViewInfo(Resource.Layout.v2_fragment_order_details, Resource.Id.TradeTicketContainer)
            {
                Children = { new InflatableViewInfo(Resource.Layout.v2_chart_cash_equity_header, Resource.Id.ChartContainer) }
            },
            new InflatableViewInfo(Resource.Layout.v2_summary_estimation, Resource.Id.BottomContainer)
        };

        protected override bool ShouldDelayOnInflated => true;

        protected override bool IsBottomBarVisible => false;

        /// <summary>
        /// Fields marked null! are assigned in InitializeViewFields, so they must not be used
        /// before that call.
        /// </summary>
        private CiButton _deleteOrderButton = null!;
        private CiButton _updateOrderButton = null!;
        /// <summary>
        /// True once the tabs are set up for the current view; OnViewCreated resets it for each new
        /// view.
        /// </summary>
        private bool _initialized;
        private FixedWidthTabView _orderTypeTabs = null!;
        private TradeTicketViewPagerAdapter _orderTypeTabsAdapter = null!;
        private CashEquityOrderSummaryEstimationBar _orderSummaryEstimationBar = null!;
        /// <summary>
        /// May be null, so every use of it goes through ?.Let.
        /// </summary>
        private CiTextView? _cashEquityDisclaimerTextView;
        /// <summary>
        /// Keeps the disclaimer entry that was added to ContentInfos, so the next view creation can
        /// remove exactly that entry.
        /// </summary>
        private InflatableViewInfo? _disclaimerInfo;

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AllowOnlyPortraitMode();
            return FragmentView;
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            // A recreated view needs its tabs set up again.
            _initialized = false;
            // Runs before base.OnViewCreated, so whatever the base call does with ContentInfos
            // already sees the current disclaimer entry.
            AddDisclaimerIfRequired();

            base.OnViewCreated(view, savedInstanceState);
        }

        public bool OnLongClick(View? v)
        {
            QAMarketTools.ShowQAMarketTool(ViewModel?.MarketPO?.Market?.Id);
            // Returning false leaves the long click unconsumed, so other handling of it can still
            // run.
            return false;
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            var localizationProvider = ViewModel.LocalizationProvider;
            _deleteOrderButton.Text = localizationProvider[nameof(Resource.String.DeleteOrder)];
            _updateOrderButton.Text = localizationProvider[nameof(Resource.String.UpdateOrder)];
            // The disclaimer text is set only when its text view was found.
            _cashEquityDisclaimerTextView?.Let(it => it.Text = localizationProvider["CashEquityDisclaimer"]);
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();
            // Remove-then-add keeps a single subscription, even when AttachEvents runs again.
            ViewModel.UpdateUIInteraction?.Let(it =>
                {
                    it.Requested -= UpdateUIInteractionOnRequested;
                    it.Requested += UpdateUIInteractionOnRequested;
                });
            // The toolbar's long click goes to OnLongClick; DetachEvents clears it again.
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            ViewModel.UpdateUIInteraction?.Let(it => it.Requested -= UpdateUIInteractionOnRequested);
            Toolbar.SetOnLongClickListener(null);
        }

        protected override void OnContentLayoutInflated()
        {
            base.OnContentLayoutInflated();
            _orderSummaryEstimationBar.Visibility = ViewStates.Visible;
            AddKeyboardStateVolatileView(_deleteOrderButton);
            AddKeyboardStateVolatileView(_updateOrderButton);
            // One of the two triggers for tab setup; whichever runs second is stopped by the
            // _initialized flag.
            InitializeOrderTypeTabs();
        }

        protected override void Bind(
            MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderDetailsV2ViewModel>, OrderDetailsV2ViewModel> set)
        {
            base.Bind(set);
            // The delete command receives ViewModel.Order as its parameter through the converter,
            // read when the binding is created.
            set.Bind(_deleteOrderButton)
                .To(vm => vm.CancelOrderCommand)
                .WithConversion<MvxCommandParameterValueConverter>(ViewModel.Order);
            set.Bind(_updateOrderButton).To(vm => vm.UpdateOrderCommand);
            set.Bind(_orderSummaryEstimationBar).For(v => v.DataContext)
                .To(vm => vm.OrderTypeBasePO.OrderSummaryPO).OneWay();
            // The banner's visibility depends on whether CurrentError is null, and its message
            // comes from CurrentError.Message.
            set.Bind(ErrorBanner).For(v => v.Visibility)
                .To(vm => vm.CurrentError)
                .WithConversion<ObjectIsNullToVisibilityConverter>()
                .OneWay();
            set.Bind(ErrorBanner).For(v => v.Message)
                .To(vm => vm.CurrentError.Message)
                .OneWay();
            // The disclaimer's visibility binding is made only when its text view exists, with
            // ViewStates.Gone passed as the converter parameter.
            _cashEquityDisclaimerTextView?.Let(it =>
                set.Bind(it).For(v => v.Visibility).To(vm => vm.IsDisclaimerVisible)
                    .WithConversion<MvxVisibilityValueConverter>(ViewStates.Gone)
                    .OneWay());
        }

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _orderTypeTabs = FragmentView.FindViewById<FixedWidthTabView>(Resource.Id.OrderTypeTabs);
            _orderSummaryEstimationBar = FragmentView.FindViewById<CashEquityOrderSummaryEstimationBar>(Resource.Id.OrderSummaryEstimationBar);
            _deleteOrderButton = FragmentView.FindViewById<CiButton>(Resource.Id.DeleteOrderButton);
            _updateOrderButton = FragmentView.FindViewById<CiButton>(Resource.Id.UpdateOrderButton);
            _cashEquityDisclaimerTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.CashEquityDisclaimerTextView);
        }

        protected override void OnKeyboardStateChanged(bool isKeyBoardVisible)
        {
            base.OnKeyboardStateChanged(isKeyBoardVisible);
            // Passes keyboard visibility on to the view model after the base handling.
            ViewModel.IsKeyBoardVisible = isKeyBoardVisible;
        }

        private TradeTicketViewPagerAdapter CreateViewPagerAdapter()
        {
            // The pager adapter is given ViewModel.SelectedTabIndex together with the binding
            // context.
            return new TradeTicketViewPagerAdapter(Context, BindingContext as IMvxAndroidBindingContext, ViewModel.SelectedTabIndex);
        }

        /// <summary>
        /// The handler unsubscribes itself after the first request, so the tabs are set up once
        /// per view.
        /// </summary>
        private void UpdateUIInteractionOnRequested(object? sender, EventArgs eventArgs)
        {
            InitializeOrderTypeTabs();
            ViewModel.UpdateUIInteraction.Requested -= UpdateUIInteractionOnRequested;
        }

        private void InitializeOrderTypeTabs()
        {
            // Runs once per view, and only after the tabs view and the view model both exist.
            if (_orderTypeTabs != null && ViewModel != null && !_initialized)
            {
                _initialized = true;
                // One tab is allowed per order type, so all types fit at once; for example, three
                // order types give MaxVisibleTabs of 3.
                _orderTypeTabs.MaxVisibleTabs = ViewModel.OrderDetailsOrderTypesPO.CollectionItems.Count;
                _orderTypeTabs.BindingContext = BindingContext as IMvxAndroidBindingContext;
                _orderTypeTabsAdapter = CreateViewPagerAdapter();
                // Keeps one page on each side of the current one loaded, and turns off the
                // over-scroll effect.
                _orderTypeTabs.ViewPager.OffscreenPageLimit = 1;
                _orderTypeTabs.ViewPager.OverScrollMode = OverScrollMode.Never;
                _orderTypeTabs.ViewPagerAdapter = _orderTypeTabsAdapter;
                // The tab bar view is disabled.
                _orderTypeTabs.TabBar.Enabled = false;
                // The pager pages and the tab headers both take the same collection, and the
                // selected tab is set last, after both item sources exist.
                _orderTypeTabs.ViewPagerAdapter.ItemsSource = ViewModel.OrderDetailsOrderTypesPO.CollectionItems;
                _orderTypeTabs.TabsItemsSource = ViewModel.OrderDetailsOrderTypesPO.CollectionItems;
                _orderTypeTabs.SelectedTab = ViewModel.OrderDetailsOrderTypesPO.SelectedCollectionItem;
            }
        }

        private void AddDisclaimerIfRequired()
        {
            // Null when the disclaimer is hidden, so no entry is added below.
            int? layoutId = ViewModel.IsDisclaimerVisible
                ? Resource.Layout.trade_ticket_v2_stock_ci_disclaimer_banner
                : null;
            // Removes the previous entry first, so repeated view creation never leaves two
            // disclaimer entries in ContentInfos.
            if (_disclaimerInfo != null)
            {
                ContentInfos.Remove(_disclaimerInfo);
                _disclaimerInfo = null;
            }
            if (layoutId.HasValue)
            {
                // The disclaimer goes into the container given by OverBottomContainerResourceId.
                _disclaimerInfo = new InflatableViewInfo(layoutId.Value, OverBottomContainerResourceId, 0);
                ContentInfos.Add(_disclaimerInfo);
            }
        }
    }
}
