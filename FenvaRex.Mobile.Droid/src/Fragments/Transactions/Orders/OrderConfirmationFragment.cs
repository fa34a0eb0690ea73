/*
 * This is the Android order-confirmation screen. It finds its views, fills a recycler list with
 * confirmation items, and binds buttons, titles and container visibility to
 * OrderConfirmationViewModel. InitializeViewFields fills the view fields and points several frame
 * controls at ViewModel.TransactionSummaryPO. BeforeBind then builds the adapter, and Bind wires
 * the remaining properties. Both of those use the fields, so the view lookup must come first.
 * AttachEvents and DetachEvents are a matched pair: they add and remove the close-button handler
 * and the orchestrator's layout listener, which uses one orchestrator instance kept across cycles.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Order;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Orders
{
  /// <summary>
  /// The fragment is presented into ShellViewModel's Resource.Id.content container and added to the
  /// back stack without popping it. Register fixes the Java class name that Android sees.
  /// </summary>
  [CiDetailPresentation (typeof (ShellViewModel), Resource.Id.content, popBackStack: MvxPopBackStack.No, AddToBackStack = true)]
  [Register ("fenvarex.mobile.droid.fragments.OrderConfirmationFragment")]
  public class OrderConfirmationFragment :MarketSimpleChartFragmentBase<OrderConfirmationViewModel>, ITradeOrderDetailsControlsHolder
  {
    /// <summary>
    /// This field is created in BeforeBind. Bind targets its ItemsSource, so BeforeBind has to run
    /// first or the binding would target null.
    /// </summary>
    private SubscribingRecyclerAdapter _adapter;
    /// <summary>
    /// This is created on the first AttachEvents and then reused, so DetachEvents removes the same
    /// GlobalLayoutListener instance that was added.
    /// </summary>
    private TransactionDetailsOrchestrator _transactionDetailsOrchestrator;
    private CiButton _doneButton;
    private CiButton _viewOrdersButton;
    private CiButton _chartFloatingButton;
    private ImageButton _immediateCloseButton;
    private ConstraintLayout _fragmentOrderConfirmationConstraintLayout;
    private MvxFrameControl _tradeOrderInfoContainer;
    private MvxFrameControl _tradeOrderSummarySegmentsContainer;
    private CiTextView _toolbarTitleTextView;
    private CiTextView _marketNameTextView;
    private CiRecyclerView _recyclerView;
    private MvxFrameControl _viewTradeOrderTopInfoContainer;
    private MvxFrameControl _viewTradeOrderTopInfoWithMarketContainer;

    protected override void SetupTexts ()
    {
      base.SetupTexts ();
      ILocalizationProvider localizationProvider = ViewModel.LocalizationProvider;
      // StopLossTakeProfitLabel does a FindViewById on every access, so the layout must already be
      // inflated here.
      StopLossTakeProfitLabel.Text = localizationProvider["AddTakeProfitAndStopLoss"];
    }

    protected override void SetupColors ()
    {
      base.SetupColors ();
      IThemeRepository themeRepository = ViewModel.ThemeRepository;
      // These fields come from InitializeViewFields, so this relies on that lookup having run.
      _fragmentOrderConfirmationConstraintLayout.SetBackgroundColor (themeRepository["backgroundColor"].ToAndroidColor ());
      _immediateCloseButton.SetColorFilter (themeRepository["iconColor"].ToAndroidColor ());
    }

    protected override void BeforeBind ()
    {
      base.BeforeBind ();

      _adapter = new OrderAdapter ((IMvxAndroidBindingContext)BindingContext);
      _recyclerView.SetAdapter (_adapter, false);
      // The template selector is chosen once from Market.IsDMA. A later change to the market does
      // not swap the item templates.
      _adapter.ItemTemplateSelector = ViewModel.Market.IsDMA ? new DMATransactionOptionsTemplateSelector () : new TransactionOptionsTemplateSelector ();
    }

    protected override void Bind (MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderConfirmationViewModel>, OrderConfirmationViewModel> set)
    {
      base.Bind (set);

      set.Bind (_adapter).For (a => a.ItemsSource)
      .To (vm => vm.TransactionConfirmationItems);

      // The two top-info containers are complementary. When IsInCompactMode is true, the
      // with-market container is shown and this one is hidden through InvertedBoolConverter; when
      // it is false, the reverse happens.
      set.Bind (_viewTradeOrderTopInfoContainer).For ("AnimatedVisibility")
        .To (vm => vm.TransactionSummaryPO.IsInCompactMode).WithConversion<InvertedBoolConverter> ();

      set.Bind (_viewTradeOrderTopInfoWithMarketContainer).For ("AnimatedVisibility")
        .To (vm => vm.TransactionSummaryPO.IsInCompactMode);

      set.Bind (this).For (p => p.ChartVisible)
      .To (vm => vm.ChartVisible);

      set.Bind (_chartFloatingButton)
      .To (vm => vm.ChangeChartVisibility);

      set.Bind (StopLossTakeProfitLabel).For (p => p.Visibility)
      .To (vm => vm.ShowTakeProfitStopLossOption)
      .WithConversion<MvxVisibilityValueConverter> ();

      set.Bind (_doneButton)
        .To (vm => vm.DoneCommand);

      // Both button captions come from IsDirty through separate converters, so each button's text
      // changes whenever the dirty state flips.
      set.Bind (_doneButton).For (p => p.Text)
        .To (vm => vm.IsDirty).WithConversion<OrderConfirmationIsDirtyToSecondaryButtonTextConverter> ();

      set.Bind (_viewOrdersButton)
        .To (vm => vm.ViewTransactionResultsCommand);

      // Only the view-orders button is disabled by CanExecuteUpdate; the done button stays
      // enabled.
      set.Bind (_viewOrdersButton).For (p => p.Enabled)
        .To (vm => vm.CanExecuteUpdate);
      
      set.Bind (_viewOrdersButton).For (p => p.Text)
        .To (vm => vm.IsDirty).WithConversion<OrderConfirmationIsDirtyToPrimaryButtonTextConverter> ();

      // These data contexts are assigned directly rather than through the fluent set. This matches
      // the values SetContextForFrameControls gives the other containers.
      _viewTradeOrderTopInfoWithMarketContainer.DataContext = ViewModel.TransactionSummaryPO;
      _viewTradeOrderTopInfoContainer.DataContext = ViewModel.TransactionSummaryPO;

      // Knockout markets return early so that the regular MarketName bindings are not also applied
      // to the same two text views.
      if (ViewModel.TransactionSummaryPO.IsKnockout)
      {
        SetBindingForKnockoutMarkets (set);
        return;
      }

      SetBindingForRegularMarkets (set);
    }

    private void SetBindingForKnockoutMarkets (MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderConfirmationViewModel>, OrderConfirmationViewModel> set)
    {
      // OneTime reads FormattedTitle once. Later changes to it will not refresh either text view.
      // The parameter tells the converter to style text index 1 using DirectionStateManager.
      set.Bind (_marketNameTextView).For (p => p.FormattedText)
        .To (vm => vm.TransactionSummaryPO.FormattedTitle).WithConversion<FormattedTextConverter> (new SingleValueParameter { StateManagerType = typeof (DirectionStateManager), StyledTextIndex = 1 }).OneTime ();

      set.Bind (_toolbarTitleTextView).For (p => p.FormattedText)
      .To (vm => vm.TransactionSummaryPO.FormattedTitle).WithConversion<FormattedTextConverter> (new SingleValueParameter { StateManagerType = typeof (DirectionStateManager), StyledTextIndex = 1 }).OneTime ();
    }

    private void SetBindingForRegularMarkets (MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderConfirmationViewModel>, OrderConfirmationViewModel> set)
    {
      // Regular markets bind plain Text, which keeps tracking MarketName changes, unlike the
      // one-time knockout title.
      set.Bind (_marketNameTextView).For (p => p.Text)
      .To (vm => vm.TransactionSummaryPO.MarketName);

      set.Bind (_toolbarTitleTextView).For (p => p.Text)
      .To (vm => vm.TransactionSummaryPO.MarketName);
    }

    protected override int FragmentId => Resource.Layout.fragment_order_confirmation;

    protected override int FragmentContentViewId => Resource.Layout.fragment_order_confirmation_content;

    protected override int FragmentContentViewContainerId => Resource.Id.content;

    protected override bool IsBottomBarVisible => false;

    protected override int ViewToPutChartUnderResourceId => Resource.Id.containerOrderConfirmationChart;

    protected override int MainButtonResourceId => Resource.Id.doneButton;

    protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.fragment_order_confirmation_root_layout;

    protected override IEnumerable<View> KeyboardStateVolatileControls
    {
      get
      {
        foreach (var item in base.KeyboardStateVolatileControls)
          yield return item;

        // The base controls are extended with the chart button and both action buttons, so they
        // are also treated as keyboard-state volatile.
        yield return ChartFloatingButton;
        yield return _viewOrdersButton;
        yield return _doneButton;
      }
    }
    protected override void AttachEvents ()
    {
      base.AttachEvents ();

      _immediateCloseButton.Click += ImmediateCloseButtonOnClick;

      // This null check gives lazy creation. Repeated attach cycles reuse the first orchestrator
      // instead of building a new one each time.
      if (_transactionDetailsOrchestrator == null)
      {
        _transactionDetailsOrchestrator = new TransactionDetailsOrchestrator (ViewModel, Context, this, false);
      }

      _transactionDetailsOrchestrator.AttachEvents ();
      // The listener is registered on FragmentView's tree observer. DetachEvents must remove this
      // exact instance from the same observer.
      FragmentView.ViewTreeObserver.AddOnGlobalLayoutListener (_transactionDetailsOrchestrator.GlobalLayoutListener);
    }

    protected override void DetachEvents ()
    {
      base.DetachEvents ();

      _immediateCloseButton.Click -= ImmediateCloseButtonOnClick;

      // This guards a DetachEvents call that comes before any AttachEvents. In that case no
      // orchestrator exists and there is nothing to remove.
      if (_transactionDetailsOrchestrator == null)
        return;

      _transactionDetailsOrchestrator.DetachEvents ();
      FragmentView.ViewTreeObserver.RemoveOnGlobalLayoutListener (_transactionDetailsOrchestrator.GlobalLayoutListener);
    }

    private void ImmediateCloseButtonOnClick (object sender, EventArgs e)
    {
      // The close button bypasses the done flow and runs CloseImmediatelyCommand with no
      // parameter.
      ViewModel.CloseImmediatelyCommand.Execute ();
    }

    /// <summary>
    /// These members serve ITradeOrderDetailsControlsHolder. Each property access repeats the
    /// FindViewById lookup rather than caching the view.
    /// </summary>
    public MvxFrameControl TradeOrderSummaryLabelsContainer => FindViewById<MvxFrameControl> (Resource.Id.TradeOrderSummaryLabelsContainer);

    public CiTextView StopLossTakeProfitLabel => FindViewById<CiTextView> (Resource.Id.StopLossTakeProfitLabel);

    /// <summary>
    /// Only resource ids are exposed here, not views.
    /// </summary>
    public int AccordionsContainerId => Resource.Id.accordionsContainerRecyclerView;

    public int TopOrderTradeInfoContainerId => Resource.Id.frame_order_confirmation_products_segment_container;

    public int TradeOrderSummarySegmentsContainerId => Resource.Id.tradeOrderSummarySegmentsContainer;

    protected override void InitializeViewFields ()
    {
      base.InitializeViewFields ();

      _doneButton = FindViewById<CiButton> (Resource.Id.doneButton);
      _viewOrdersButton = FindViewById<CiButton> (Resource.Id.viewOrdersButton);
      // Unlike the others, this button is looked up directly on FragmentView.
      _chartFloatingButton = FragmentView.FindViewById<CiButton> (Resource.Id.chartFloatingButton);
      _immediateCloseButton = FindViewById<ImageButton> (Resource.Id.immediateCloseButton);
      _fragmentOrderConfirmationConstraintLayout = FindViewById<ConstraintLayout> (Resource.Id.fragment_order_confirmation_root_layout);
      _tradeOrderInfoContainer = FindViewById<MvxFrameControl> (Resource.Id.frame_order_confirmation_products_segment_container);
      _tradeOrderSummarySegmentsContainer = FindViewById<MvxFrameControl> (Resource.Id.tradeOrderSummarySegmentsContainer);

      // This needs both container fields assigned above; if it ran earlier, those DataContext
      // assignments would hit null.
      SetContextForFrameControls ();

      // These lookups are scoped to child containers. The toolbar title comes from the products
      // segment container, and the market name from the labels container.
      _toolbarTitleTextView = _tradeOrderInfoContainer.FindViewById<CiTextView> (Resource.Id.tradeOrderSummaryWithMarketLabelsContainer);
      _marketNameTextView = TradeOrderSummaryLabelsContainer.FindViewById<CiTextView> (Resource.Id.marketNameTextView);
      _recyclerView = FindViewById<CiRecyclerView> (Resource.Id.accordionsContainerRecyclerView);
      _viewTradeOrderTopInfoContainer = FindViewById<MvxFrameControl> (Resource.Id.frame_view_trade_order_top_info_container);
      _viewTradeOrderTopInfoWithMarketContainer = FindViewById<MvxFrameControl> (Resource.Id.frame_view_trade_order_top_info_with_market_container);
    }

    /// <summary>
    /// All three containers share the same TransactionSummaryPO instance as their data context.
    /// </summary>
    private void SetContextForFrameControls ()
    {
      _tradeOrderInfoContainer.DataContext = ViewModel.TransactionSummaryPO;
      _tradeOrderSummarySegmentsContainer.DataContext = ViewModel.TransactionSummaryPO;
      TradeOrderSummaryLabelsContainer.DataContext = ViewModel.TransactionSummaryPO;
    }
  }
}
