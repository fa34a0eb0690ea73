/*
 * Shows the details of an open position and lets the user edit take-profit, stop-loss and
 * auto-rollover options before updating, closing or cancelling. InitializeViewFields finds the
 * views and keeps them in fields; Bind and SetupTexts then use those fields with the
 * null-forgiving operator, so they depend on InitializeViewFields having run first. AttachEvents
 * and DetachEvents work as a pair: they manage a weak subscription to the view model's reloading
 * interaction and a TransactionDetailsOrchestrator. The orchestrator's global layout listener is
 * added to the view tree observer in AttachEvents and removed in DetachEvents. A disposed flag
 * stops layout callbacks that arrive after teardown.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Positions;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Helpers.ExceptionHandling.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Transactions.Positions.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.Accordion;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.WeakSubscription;
#nullable enable
namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Positions;

/// <summary>
/// Presented as a detail view within ShellViewModel's screen and added to the back stack. All four
/// animation arguments reuse the same slide-left enter/exit pair.
/// </summary>
[CiDetailPresentation(typeof(ShellViewModel), 2131297470, false,
    Resource.Animation.fragment_slide_left_enter_side_menu, Resource.Animation.fragment_slide_left_exit_side_menu, Resource.Animation.fragment_slide_left_enter_side_menu, Resource.Animation.fragment_slide_left_exit_side_menu, AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.PositionDetailsFragment")]
public class PositionDetailsFragment : PositionDetailsFragmentBase<PositionDetailsViewModel>, ITradeOrderDetailsControlsHolder
{
    #region Fields

    /// <summary>
    /// Backing field for ReloadingItemsInteraction. It is kept apart from the subscription so
    /// AttachEvents can subscribe again after DetachEvents has dropped the subscription.
    /// </summary>
    private ICiInteraction? _reloadingItemsInteraction;
    private TransactionDetailsOrchestrator? _transactionDetailsOrchestrator;
    /// <summary>
    /// At most one subscription is live at a time, because it is disposed before every replacement
    /// and on detach.
    /// </summary>
    private IDisposable? _reloadingItemsInteractionRequestedSubscription;
    /// <summary>
    /// Set by Dispose and checked by ViewTreeObserverOnGlobalLayout.
    /// </summary>
    private bool _isDisposed;
    private MvxFrameControl? _tradeOrderSummarySegmentsContainer;
    private View? _spaceAboveNetQuantityLabel;
    private CiTakeProfitAccordion? _takeProfitAccordion;
    private CiStopLossAccordion? _stopLossAccordion;
    private CiAutoRolloverAccordion? _autoRollOverAccordion;
    private CiBanner? _layoutTransactionFailedBanner;
    private AndroidX.ConstraintLayout.Widget.Group? _transactionErrorVisibilityGroup;
    private CiButton? _updateOrCloseTrade;
    private CiButton? _cancelButton;
    private CiButton? _closeButton;
    private CiButton? _tryAgainButton;
    private CiTextView? _stopLossTakeProfitLabel;
    private CiTextView? _netQuantityLabel;
    private CiProfitLossTextInput? _takeProfitInput;
    private CiProfitLossTextInput? _stopLossInput;
    private MvxFrameControl? _viewTradeOrderTopInfoContainer;
    private MvxFrameControl? _viewTradeOrderTopInfoWithMarketContainer;

    #endregion

    #region ITradeOrderDetailsControlsHolder interface

    /// <summary>
    /// Container ids published through ITradeOrderDetailsControlsHolder. This fragment passes
    /// itself as that interface when it constructs TransactionDetailsOrchestrator.
    /// </summary>
    public int AccordionsContainerId => Resource.Id.accordionsContainer;

    public int TopOrderTradeInfoContainerId => 2131296673;

    public int TradeOrderSummarySegmentsContainerId => Resource.Id.tradeOrderSummarySegmentsContainer;

    #endregion

    /// <summary>
    /// The binding at the start of Bind sets this from the view model. Assigning null leaves no
    /// subscription at all.
    /// </summary>
    public ICiInteraction? ReloadingItemsInteraction
    {
        get => _reloadingItemsInteraction;
        set
        {
            // Dispose the old subscription first, so events from a previously bound interaction
            // stop reaching this fragment.
            _reloadingItemsInteractionRequestedSubscription?.Dispose();
            _reloadingItemsInteraction = value;
            // A weak subscription means the interaction does not keep this fragment alive through
            // the handler.
            _reloadingItemsInteractionRequestedSubscription = _reloadingItemsInteraction?.WeakSubscribe<IMvxInteraction>("Requested", ReloadingItemsInteractionOnRequested);   
        }
    }

    protected override int FragmentId => Resource.Layout.fragment_position_details;

    protected override int FragmentContentViewId => Resource.Layout.fragment_position_details_content;

    protected override int FragmentContentViewContainerId => 2131297470;

    protected override int ConstraintLayoutForAnimationResourceId => 2131296616;

    /// <summary>
    /// Adds the chart floating button and the two action buttons to the base set. The sequence is
    /// lazy, so enumerating it before InitializeViewFields has run yields null entries instead of
    /// throwing.
    /// </summary>
    protected override IEnumerable<View> KeyboardStateVolatileControls
    {
        get
        {
            foreach (var control in base.KeyboardStateVolatileControls)
            {
                yield return control;
            }
            yield return ChartFloatingButton;
            yield return _updateOrCloseTrade!;
            yield return _cancelButton!;
        }
    }

    protected override int MainButtonResourceId => Resource.Id.btnCancel;

    protected override int ViewToPutChartUnderResourceId => Resource.Id.barLayout;

    protected override void AttachEvents()
    {
        base.AttachEvents();

        // DetachEvents clears the subscription but keeps _reloadingItemsInteraction, so the
        // subscription is rebuilt here for the same interaction.
        _reloadingItemsInteractionRequestedSubscription?.Dispose();
        _reloadingItemsInteractionRequestedSubscription = _reloadingItemsInteraction?.WeakSubscribe<IMvxInteraction>("Requested", ReloadingItemsInteractionOnRequested);

        // Created only on the first attach and reused on every later cycle. It captures the
        // ViewModel, the Context and the IsNfaUser value that exist at that moment.
        _transactionDetailsOrchestrator ??= new TransactionDetailsOrchestrator(ViewModel!, Context!, this, ViewModel!.IsNfaUser);

        _transactionDetailsOrchestrator.AttachEvents();
        // Added on every attach. The removal in DetachEvents keeps registrations paired, so
        // repeated attach/detach cycles do not pile up listeners.
        FragmentView.ViewTreeObserver!.AddOnGlobalLayoutListener(_transactionDetailsOrchestrator.GlobalLayoutListener);
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        _reloadingItemsInteractionRequestedSubscription?.Dispose();
        _reloadingItemsInteractionRequestedSubscription = null;

        // If AttachEvents never ran, there is no orchestrator and no listener to remove.
        if (_transactionDetailsOrchestrator == null) return;
        _transactionDetailsOrchestrator.DetachEvents();
        FragmentView.ViewTreeObserver!.RemoveOnGlobalLayoutListener(_transactionDetailsOrchestrator.GlobalLayoutListener);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Marked after the base dispose so that any global layout callback still queued becomes a
        // no-op.
        _isDisposed = true;
    }

    protected override void ViewTreeObserverOnGlobalLayout(object? sender, EventArgs e)
    {
        // Layout callbacks can arrive after the managed object is disposed or its Java peer is
        // gone. The base run is skipped in either case, and also when the base check reports that
        // no run is needed.
        if (_isDisposed || (this as Java.Lang.Object).IsJavaPeerDisposed() || !IsViewTreeObserverRunNeeded())
        {
            return;
        }

        base.ViewTreeObserverOnGlobalLayout(sender, e);
    }

    /// <summary>
    /// When the view model requests a reload, the take-profit and stop-loss inputs are told to
    /// ignore focus requests.
    /// </summary>
    private void ReloadingItemsInteractionOnRequested(object? sender, EventArgs e)
    {
        // With no view, the input fields may not have been initialized, so nothing is touched.
        if (View == null) return;
        
        _takeProfitInput!.IgnoreRequestForFocus = true;
        _stopLossInput!.IgnoreRequestForFocus = true;
    }

    #region Bindings

    /// <summary>
    /// Looks the view up on every access instead of reading the cached _stopLossTakeProfitLabel
    /// field.
    /// </summary>
    public CiTextView StopLossTakeProfitLabel => FindViewById<CiTextView>(Resource.Id.stopLossTakeProfitLabel)!;

    /// <summary>
    /// Every lookup except the spacer view is asserted non-null. The two top-info containers are
    /// found through the fragment's FindViewById, not through FragmentView.
    /// </summary>
    protected override void InitializeViewFields()
    {
        base.InitializeViewFields();

        _tradeOrderSummarySegmentsContainer = FragmentView.FindViewById<MvxFrameControl>(Resource.Id.tradeOrderSummarySegmentsContainer)!;
        _stopLossTakeProfitLabel = FragmentView.FindViewById<CiTextView>(Resource.Id.stopLossTakeProfitLabel)!;
        _spaceAboveNetQuantityLabel = FragmentView.FindViewById<View>(Resource.Id.spaceAboveNetQuantityLabel);
        _netQuantityLabel = FragmentView.FindViewById<CiTextView>(Resource.Id.netQuantityLabel)!;
        _takeProfitAccordion = FragmentView.FindViewById<CiTakeProfitAccordion>(Resource.Id.takeProfitAccordion)!;
        _stopLossAccordion = FragmentView.FindViewById<CiStopLossAccordion>(Resource.Id.stopLossAccordion)!;
        _autoRollOverAccordion = FragmentView.FindViewById<CiAutoRolloverAccordion>(Resource.Id.autoRollOverAccordion)!;
        _updateOrCloseTrade = FragmentView.FindViewById<CiButton>(2131297248)!;
        _cancelButton = FragmentView.FindViewById<CiButton>(Resource.Id.btnCancel)!;
        _layoutTransactionFailedBanner = FragmentView.FindViewById<CiBanner>(Resource.Id.layoutTransactionFailedBanner)!;
        _transactionErrorVisibilityGroup = FragmentView.FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.transactionErrorVisibilityGroup)!;
        _closeButton = FragmentView.FindViewById<CiButton>(Resource.Id.btnClose)!;
        _tryAgainButton = FragmentView.FindViewById<CiButton>(2131297218)!;
        _takeProfitInput = FragmentView.FindViewById<CiProfitLossTextInput>(2131297134)!;
        _stopLossInput = FragmentView.FindViewById<CiProfitLossTextInput>(2131297091)!;
        _viewTradeOrderTopInfoContainer = FindViewById<MvxFrameControl>(Resource.Id.viewTradeOrderTopInfoContainer)!;
        _viewTradeOrderTopInfoWithMarketContainer = FindViewById<MvxFrameControl>(Resource.Id.viewTradeOrderTopInfoWithMarketContainer)!;
    }

    /// <summary>
    /// Separator styling waits until the content layout exists, because the separators live inside
    /// the summary segments container.
    /// </summary>
    protected override void OnContentLayoutInflated()
    {
        base.OnContentLayoutInflated();
        
        SetSeparatorsStyle();
    }

    private void SetSeparatorsStyle()
    {
        SetSeparatorBackgroundColor(2131296513);
        SetSeparatorBackgroundColor(2131296744);
    }

    /// <summary>
    /// Searches only inside the summary segments container. A missing container or a missing id
    /// ends in a NullReferenceException when SetBackgroundColor is called.
    /// </summary>
    private void SetSeparatorBackgroundColor(int id)
    {
        ((View)_tradeOrderSummarySegmentsContainer!)
            .FindViewById<View>(id)!
            .SetBackgroundColor("separatorColor");
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<PositionDetailsViewModel>, PositionDetailsViewModel> set)
    {
        base.Bind(set);

        // Routes the view model's interaction into the property setter, which owns the
        // subscription handling.
        set.Bind(this).For(p => p.ReloadingItemsInteraction).To(vm => vm.ReloadingItemsInteraction);

        // Gives the summary container the summary object as its DataContext, so the bindings
        // inside it resolve against that object.
        set.Bind(_tradeOrderSummarySegmentsContainer).For(p => p.DataContext).To(vm => vm.TransactionSummaryPO);
        BindTransactionErrorInvertedVisibilityGroup(set);
        set.Bind(_spaceAboveNetQuantityLabel).For(p => p.Visibility).To(vm => vm.IsNfaUser).WithConversion("Visibility");

        // The two top-info containers are mutually exclusive. When IsInCompactMode is true, this
        // container is hidden through the inverted converter and the with-market container below
        // is shown; when it is false, the reverse happens.
        set.Bind(_viewTradeOrderTopInfoContainer).For("AnimatedVisibility").To(vm => vm.TransactionSummaryPO.IsInCompactMode).WithConversion<InvertedBoolConverter>();
        set.Bind(_viewTradeOrderTopInfoWithMarketContainer).For("AnimatedVisibility").To(vm => vm.TransactionSummaryPO.IsInCompactMode);

        // Take profit accordion
        set.Bind(_takeProfitAccordion).For(view => view.Title).To(vm => vm.TakeProfitOption.Title);
        set.Bind(_takeProfitAccordion).For(view => view.Subtitle).To(vm => vm.TakeProfitOption.SubTitle);

        // Each accordion's switch is two-way with its option's Selected flag, and the whole option
        // becomes the accordion's DataContext so its inner content can bind to it.
        set.Bind(_takeProfitAccordion!.SwitchView).For(p => p.IsOn).To(vm => vm.TakeProfitOption.Selected);
        set.Bind(_takeProfitAccordion).For(p => p.DataContext).To(vm => vm.TakeProfitOption);
        // Take profit and stop loss share ShowTakeProfitStopLossOption, so they always appear or
        // hide together.
        set.Bind(_takeProfitAccordion).For(view => view.Visibility).To(vm => vm.ShowTakeProfitStopLossOption).WithConversion("Visibility");

        // Stop loss accordion
        set.Bind(_stopLossAccordion).For(view => view.Title).To(vm => vm.StopLossOption.Title);
        set.Bind(_stopLossAccordion).For(view => view.Subtitle).To(vm => vm.StopLossOption.SubTitle);

        set.Bind(_stopLossAccordion!.SwitchView).For(p => p.IsOn).To(vm => vm.StopLossOption.Selected);
        set.Bind(_stopLossAccordion).For(p => p.DataContext).To(vm => vm.StopLossOption);
        set.Bind(_stopLossAccordion).For(view => view.Visibility).To(vm => vm.ShowTakeProfitStopLossOption).WithConversion("Visibility");

        // Auto RollOver accordion
        set.Bind(_autoRollOverAccordion).For(view => view.Title).To(vm => vm.AutoRolloverOption.Title);
        set.Bind(_autoRollOverAccordion).For(view => view.Subtitle).To(vm => vm.AutoRolloverOption.SubTitle);

        set.Bind(_autoRollOverAccordion!.SwitchView).For(p => p.IsOn).To(vm => vm.AutoRolloverOption.Selected);
        set.Bind(_autoRollOverAccordion).For(p => p.DataContext).To(vm => vm.AutoRolloverOption);
        // Auto rollover has its own flag, independent of the other two accordions.
        set.Bind(_autoRollOverAccordion).For(view => view.Visibility).To(vm => vm.ShowAutoRolloverOption).WithConversion("Visibility");

       // Transaction failure section
       set.Bind(_transactionErrorVisibilityGroup).For(p => p.Visibility).To(vm => vm.HasTransactionFailed).WithConversion("Visibility");

        set.Bind(_netQuantityLabel).For(p => p.FormattedText).To(vm => vm.AssociatedPositionsPO.AssociatedQuantityFormatted);
        // The net quantity line appears only when there is more than one associated position.
        set.Bind(_netQuantityLabel).For(p => p.Visibility).To(vm => vm.AssociatedPositionsPO.HasMoreThanOnePosition).WithConversion("Visibility");

        // Update button
        set.Bind(_updateOrCloseTrade).To(vm => vm.UpdateOrClosePositionCommand);
        set.Bind(_updateOrCloseTrade).For(p => p.Enabled).To(vm => vm.CanUpdateOrCloseTrade);
        // Both action buttons take their label from IsDirty through separate converters, so both
        // labels switch together once the user edits something.
        set.Bind(_updateOrCloseTrade).For(p => p.Text).To(vm => vm.IsDirty).WithConversion<PositionDetailsIsDirtyToPrimaryButtonTextConverter>();

        //Close/Cancel button
        set.Bind(_closeButton).To(vm => vm.CloseCommand);
        set.Bind(_tryAgainButton).To(vm => vm.TryAgainCommand);
        set.Bind(_cancelButton).To(vm => vm.CancelOrTradeAgainCommand);
        set.Bind(_cancelButton).For(p => p.Text).To(vm => vm.IsDirty).WithConversion<PositionDetailsIsDirtyToSecondaryButtonTextConverter>();

        //Transaction error banner
        set.Bind(_layoutTransactionFailedBanner).For(p => p.Title).To(vm => vm.TradeError).WithConversion<TradeErrorToTitleConverter>();
        set.Bind(_layoutTransactionFailedBanner).For(p => p.Message).To(vm => vm.TradeError).WithConversion<TradeErrorToMessageConverter>();

        // Assigned once rather than bound, so these containers keep whichever summary instance
        // exists when Bind runs. Their AnimatedVisibility bindings above still follow the view
        // model's current TransactionSummaryPO.
        _viewTradeOrderTopInfoWithMarketContainer!.DataContext = ViewModel!.TransactionSummaryPO;
        _viewTradeOrderTopInfoContainer!.DataContext = ViewModel.TransactionSummaryPO;
    }

    /// <summary>
    /// Uses inverted visibility, so a failed transaction hides the chart, its shadow and the update
    /// and cancel buttons. The floating chart button is the exception: it follows ChartHookVisible,
    /// not the failure flag.
    /// </summary>
    private void BindTransactionErrorInvertedVisibilityGroup(MvxFluentBindingDescriptionSet<IMvxFragmentView<PositionDetailsViewModel>, PositionDetailsViewModel> set)
    {
        set.Bind(ChartContainer).For(v => v.Visibility).To(vm => vm.HasTransactionFailed).WithConversion<MvxInvertedVisibilityValueConverter>();
        set.Bind(_updateOrCloseTrade).For(v => v.Visibility).To(vm => vm.HasTransactionFailed).WithConversion<MvxInvertedVisibilityValueConverter>();
        set.Bind(_cancelButton).For(v => v.Visibility).To(vm => vm.HasTransactionFailed).WithConversion<MvxInvertedVisibilityValueConverter>();
        set.Bind(ShadowForChartContainer).For(v => v.Visibility).To(vm => vm.HasTransactionFailed).WithConversion<MvxInvertedVisibilityValueConverter>();
        set.Bind(ChartFloatingButton).For(v => v.Visibility).To(vm => vm.ChartHookVisible).WithConversion<MvxVisibilityValueConverter>();
    }

    /// <summary>
    /// Sets only fixed labels by localization key. The labels that depend on state come from the
    /// converters in Bind.
    /// </summary>
    protected override void SetupTexts()
    {
        base.SetupTexts();

        var localization = ViewModel!.LocalizationProvider;

        _stopLossTakeProfitLabel!.Text = localization["AddTakeProfitAndStopLoss"];
        // The close button shows the text stored under the "Cancel" key, while _cancelButton takes
        // its text from the IsDirty converter.
        _closeButton!.Text = localization["Cancel"];
        _tryAgainButton!.Text = localization["TryAgain"];
    }

    #endregion
}
