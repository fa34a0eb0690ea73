/*
 * Keeps a trade/order summary layout in step with its owner's compact mode and
 * stop-loss/take-profit text flag. Two paths lead into RunDebounceAction: owner property changes
 * arriving through a weak subscription, and global layout passes that detect the soft keyboard.
 * RunDebounceAction posts SetCompactModeViews onto the animated ConstraintLayout, which rewires
 * the top constraints of the segments and accordions containers, fades the change in, and sets the
 * final label visibilities when the fade ends. A single-permit semaphore keeps those passes from
 * overlapping.
 */
using System;
using System.Linq;
using System.Threading;
using Android.Views;
using Android.Content;
using AndroidX.Transitions;
using System.ComponentModel;
using Android.Content.PM;
using Microsoft.Maui.ApplicationModel;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.WeakSubscription;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Droid.Extensions.ConstraintLayoutExtensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Droid.Orchestrators;

public class TransactionDetailsOrchestrator
{
    /// <summary>
    /// The owner, context and controls holder are all held weakly; GetWeakObject yields null once a
    /// target has been collected.
    /// </summary>
    private readonly WeakReference<ITransactionSummaryPOOwnerBase<ITransactionSummaryPOBase>> _transactionSummaryPOOwner;
    private readonly DebounceDispatcher _debounceDispatcher;
    private readonly WeakReference<Context> _context;
    private readonly WeakReference<ITradeOrderDetailsControlsHolder> _tradeOrderDetailsControlsHolder;
    private IDisposable _transactionSummaryPOOwnerPropertyChangedSubscription;
    /// <summary>
    /// Only these two property names trigger an update. Because nameof yields just the member name,
    /// a PropertyChanged from the owner with either name matches.
    /// </summary>
    private readonly string[] _propertiesNamesToReact = new[] {nameof(ITransactionSummaryPOWithCompactModeBase.IsInCompactMode), nameof(ITransactionSummaryPOOwnerBase<ITransactionSummaryPOBase>.IsSetTpSlTextVisible)};
    /// <summary>
    /// Each SetCompactModeViews pass holds this single permit until OnFadeEndAction, or the
    /// missing-holder early return, releases it.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);
    
    public TransactionDetailsOrchestrator(ITransactionSummaryPOOwnerBase<ITransactionSummaryPOBase> transactionSummaryPOOwner, Context context,
        ITradeOrderDetailsControlsHolder tradeOrderDetailsControlsHolder, bool isNfaUser = false)
    {
        _context = new WeakReference<Context>(context);
        _tradeOrderDetailsControlsHolder = new WeakReference<ITradeOrderDetailsControlsHolder>(tradeOrderDetailsControlsHolder);
        GlobalLayoutListener = new OnGlobalLayoutListener {OnGlobalLayoutAction = HandleKeyboardVisible};
        _debounceDispatcher = new DebounceDispatcher(250);
        _transactionSummaryPOOwner = new WeakReference<ITransactionSummaryPOOwnerBase<ITransactionSummaryPOBase>>(transactionSummaryPOOwner);
        NfaUser = isNfaUser;

        RunDebounceAction();
    }

    /// <summary>
    /// This listener calls HandleKeyboardVisible on every global layout. The orchestrator never
    /// registers it itself, so callers must add it to a ViewTreeObserver for keyboard tracking to
    /// work.
    /// </summary>
    public ViewTreeObserver.IOnGlobalLayoutListener GlobalLayoutListener { get; }
    
    private bool NfaUser { get; }
    
    /// <summary>
    /// These accessors re-resolve the weak holder on every read, so they require the holder to
    /// still be alive.
    /// </summary>
    private ConstraintLayout ConstraintLayoutForAnimation => GetWeakObject(_tradeOrderDetailsControlsHolder).ConstraintLayoutForAnimation;
    
    private View StopLossTakeProfitLabel => GetWeakObject(_tradeOrderDetailsControlsHolder).StopLossTakeProfitLabel;

    private View TradeOrderSummaryLabelsContainer => GetWeakObject(_tradeOrderDetailsControlsHolder).TradeOrderSummaryLabelsContainer;

    private int AccordionsContainerId => GetWeakObject(_tradeOrderDetailsControlsHolder).AccordionsContainerId;

    private int TopOrderTradeInfoContainerId => GetWeakObject(_tradeOrderDetailsControlsHolder).TopOrderTradeInfoContainerId;

    private int TradeOrderSummarySegmentsContainerId => GetWeakObject(_tradeOrderDetailsControlsHolder).TradeOrderSummarySegmentsContainerId;

    public void AttachEvents()
    {
        // Detaching first means repeated AttachEvents calls replace the subscription instead of
        // adding a second one.
        DetachEvents();

        var transactionSummaryPOOwner = GetWeakObject(_transactionSummaryPOOwner);

        _transactionSummaryPOOwnerPropertyChangedSubscription = transactionSummaryPOOwner.WeakSubscribe(TradeOrderSummaryPOOwnerOnPropertyChanged);
    }
    
    public void DetachEvents()
    {
        _transactionSummaryPOOwnerPropertyChangedSubscription?.Dispose();
        _transactionSummaryPOOwnerPropertyChangedSubscription = null;
    }
    
    private void TradeOrderSummaryPOOwnerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (!_propertiesNamesToReact.Contains(e.PropertyName)) return;

        RunDebounceAction();
    }
    
    private void RunDebounceAction()
    {
        // Posting to the layout runs the update on the UI thread. The owner's flags are read only
        // when the posted action runs, so the latest values are applied.
        _debounceDispatcher.Run(() =>
        {
            ConstraintLayoutForAnimation.Post(() =>
            {
                var transactionSummaryPoOwner = GetWeakObject(_transactionSummaryPOOwner);

                if (transactionSummaryPoOwner == null) return;

                SetCompactModeViews(transactionSummaryPoOwner.TransactionSummaryPO.IsInCompactMode, transactionSummaryPoOwner.IsSetTpSlTextVisible);
            });
        });
    }
    
    private void HandleKeyboardVisible()
    {
        var transactionSummaryPOOwner = GetWeakObject(_transactionSummaryPOOwner);
        var context = GetWeakObject(_context);

        if (transactionSummaryPOOwner?.TransactionSummaryPO == null || context == null)
            return;

        // Keyboard visibility is judged from the height of the current base activity's root
        // layout, not from the views this class animates.
        var layout = Platform.CurrentActivity.GetBaseActivity().Root;
        var isKeyboardVisible = context.IsKeyboardVisible(layout.Height);

        SetCompactMode(isKeyboardVisible);
    }

    private void SetCompactMode(bool isKeyboardVisible)
    {
        var transactionSummaryPOOwner = GetWeakObject(_transactionSummaryPOOwner);

        if (transactionSummaryPOOwner == null)
            return;

        //to prevent double animation
        if (transactionSummaryPOOwner.TransactionSummaryPO.IsInCompactMode == isKeyboardVisible)
            return;

        transactionSummaryPOOwner.TransactionSummaryPO.IsInCompactMode = isKeyboardVisible;

        RunDebounceAction();
    }
    
    private async void SetCompactModeViews(bool isInCompactMode, bool isSetTpSlTextVisible)
    {
        // This is async void, so callers cannot await it; a later pass waits here until the
        // previous one releases the semaphore.
        await _semaphore.WaitAsync();

        var holder = GetWeakObject(_tradeOrderDetailsControlsHolder);
        if (holder == null)
        {
            _semaphore.Release();
            return;
        }

        var fade = new Fade();
        var constraintSet = new ConstraintSet();
        var transitionListener = new TransitionListener();

        // Both helpers apply an Invisible state immediately, before the transition; any other
        // target state is applied only in OnFadeEndAction.
        var tradeOrderSummaryLabelContainerViewState = SetTradeOrderSummaryLabelContainerVisibility(isInCompactMode);
        var (isTpSlLabelVisible, tpSlLabelViewState) = SetTpSlLabelVisibility(isInCompactMode, isSetTpSlTextVisible);

        // Without the layout there is nothing to animate, so the final visibilities are applied
        // and the semaphore is released at once.
        if (ConstraintLayoutForAnimation == null)
        {
            OnFadeEndAction();
            return;
        }
        
        constraintSet.Clone(ConstraintLayoutForAnimation);
        SetSummarySegmentsTransition(constraintSet, isInCompactMode);
        SetTpSlTransition(constraintSet, isTpSlLabelVisible);
        fade.SetDuration(150);

        var isLaidOut = ConstraintLayoutForAnimation.IsLaidOut;
        transitionListener.OnEnd += OnFadeEndAction;
        fade.AddListener(transitionListener);
        // EndTransitions finishes any fade still running on the layout. BeginDelayedTransition
        // must come before ApplyTo so that the constraint change is captured and animated.
        if (isLaidOut)
        {
            TransitionManager.EndTransitions(ConstraintLayoutForAnimation);
            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, fade);
        }
        constraintSet.ApplyTo(ConstraintLayoutForAnimation);
        // When no transition was started, the end listener never fires, so OnFadeEndAction is
        // called directly; otherwise the semaphore would stay held and block every later pass.
        if (!isLaidOut)
            OnFadeEndAction();
        return;

        void OnFadeEndAction()
        {
            // Applies the deferred visibilities, detaches the listener from this fade and frees
            // the semaphore for the next pass.
            holder.StopLossTakeProfitLabel.SetVisibilityIfNotNull(tpSlLabelViewState);
            holder.TradeOrderSummaryLabelsContainer.SetVisibilityIfNotNull(tradeOrderSummaryLabelContainerViewState);
            fade?.RemoveListener(transitionListener);
            _semaphore.Release();
        }
    }
    
    private (bool, ViewStates) SetTpSlLabelVisibility(bool isInCompactMode, bool isSetTpSlTextVisible)
    {
        // Example: not in compact mode with the text visible gives true; in compact mode the label
        // is hidden whatever the text flag says.
        var tpSlLabelVisibility = isInCompactMode == false && isSetTpSlTextVisible;
        var tpSlLabelViewState = tpSlLabelVisibility.ToViewState(false);

        // When NfaUser is set, the label is reported as Gone and nothing is changed immediately,
        // matching SetTpSlTransition, which leaves the constraints untouched in that case.
        if (NfaUser)
            return (false, ViewStates.Gone);

        SetViewStateIfInvisible(StopLossTakeProfitLabel, tpSlLabelViewState);

        return (tpSlLabelVisibility, tpSlLabelViewState);
    }

    private void SetViewStateIfInvisible(View view, ViewStates viewState)
    {
        if (viewState == ViewStates.Invisible) 
            view.SetVisibilityIfNotNull(viewState);
    }

    private ViewStates SetTradeOrderSummaryLabelContainerVisibility(bool isInCompactMode)
    {
        var viewState = isInCompactMode.ToRevertedViewState(true);

        SetViewStateIfInvisible(TradeOrderSummaryLabelsContainer, viewState);

        return viewState;
    }

    private void SetTpSlTransition(ConstraintSet set, bool isVisible)
    {
        if (NfaUser)
            return;
        
        set.Clear(AccordionsContainerId, ConstraintSet.Top);

        // With the label visible, the accordions sit 16 below the top order/trade info container;
        // otherwise they sit 40 below the summary segments container.
        var (viewId, margin) = isVisible ? (Resource.Id.topOrderTradeInfoContainer, 16) : (TradeOrderSummarySegmentsContainerId, 40);
        
        set.ConnectTopToBottom(AccordionsContainerId, viewId, margin);
    }
    
    private void SetSummarySegmentsTransition(ConstraintSet set, bool isInCompatMode)
    {
        set.Clear(TradeOrderSummarySegmentsContainerId, ConstraintSet.Top);

        // In compact mode the segments sit 20 below the top order/trade info container; otherwise
        // they sit 32 below the summary labels container.
        var (viewId, margin) = isInCompatMode ? (TopOrderTradeInfoContainerId, 20) : (TradeOrderSummaryLabelsContainer.Id, 32);
        
        set.ConnectTopToBottom(TradeOrderSummarySegmentsContainerId, viewId, margin);
    }
    
    private T GetWeakObject<T>(WeakReference<T> obj) where T : class
    {
        return obj.TryGetTarget(out var target) ? target : null;
    }
}
