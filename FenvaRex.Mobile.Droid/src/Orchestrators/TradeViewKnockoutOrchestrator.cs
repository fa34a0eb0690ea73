/*
 * Switches a trade ticket layout between compact and full modes, driven by the presentation
 * object's IsInCompactMode flag. Keyboard visibility, checked on each global layout pass, writes
 * that flag. That path, and PropertyChanged notifications between AttachEvents and DetachEvents,
 * both request a layout update through a debouncer that posts work to the animated
 * ConstraintLayout. Each update re-anchors the direction selection view and fades the change,
 * holding a semaphore until the fade ends so that updates don't overlap.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Fragments.Transactions;
using FenvaRex.Mobile.Droid.Listeners;
using MvvmCross.ViewModels;
using SOLRIRO.Markets.Contracts.PresentationObjects;
using AndroidX.Transitions;
using AndroidX.ConstraintLayout.Widget;
using System.ComponentModel;
using FenvaRex.Mobile.Droid.Extensions;
using System.Threading;
using FenvaRex.Mobile.Core.Utilities;
using Android.Content;
using FenvaRex.Mobile.Droid.Extensions.ContextExtensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Extensions.ConstraintLayoutExtensions;
using System;
using System.Linq;

namespace FenvaRex.Mobile.Droid.Orchestrators
{
    public class TradeViewKnockoutOrchestrator
    {
        private readonly DebounceDispatcher _debounceDispatcher;
        private readonly Context _context;
        private readonly TradeTicketFragment _tradeTicketHolder;
        private readonly KnockoutUpDownMarketSelectionPO _knockoutUpDownMarketSelectionPO;

        /// <summary>
        /// These layout views and ids are read from the fragment on each access, not cached.
        /// </summary>
        private ConstraintLayout ConstraintLayoutForAnimation => _tradeTicketHolder.ConstraintLayoutForAnimation;

        private View TradeOrderSegmentedControl => _tradeTicketHolder.TradeOrderSegmentedControl;

        private int KnockoutLevelViewId => _tradeTicketHolder.KnockoutLevelViewId;

        private int DirectionSelectionTradeTicketId => _tradeTicketHolder.DirectionSelectionTradeTicketId;

        private int TopOrderTradeInfoContainerId => _tradeTicketHolder.TopOrderTradeInfoContainerId;

        /// <summary>
        /// Only these property names trigger a layout update, and other changes on the presentation
        /// object are ignored.
        /// </summary>
        private readonly string[] _propertiesNamesToReact = { nameof(KnockoutUpDownMarketSelectionPO.IsInCompactMode) };
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public TradeViewKnockoutOrchestrator(
            KnockoutUpDownMarketSelectionPO knockoutUpDownMarketSelectionPO,
            Context context,
            TradeTicketFragment tradeTicketFragment)
        {
            _knockoutUpDownMarketSelectionPO = knockoutUpDownMarketSelectionPO;
            _context = context;
            _tradeTicketHolder = tradeTicketFragment;
            GlobalLayoutListener = new OnGlobalLayoutListener
            {
                OnGlobalLayoutAction = HandleKeyboardVisible
            };
            // Layout requests are routed through this debouncer, constructed with 250, rather than
            // applied directly.
            _debounceDispatcher = new DebounceDispatcher(250);

            // Applies the current mode once at construction so that the layout matches the
            // presentation object before any event arrives.
            RunDebounceAction();
        }

        public ViewTreeObserver.IOnGlobalLayoutListener GlobalLayoutListener { get; }

        public void AttachEvents()
        {
            _knockoutUpDownMarketSelectionPO.PropertyChanged += TradeOrderSummaryPOOwnerOnPropertyChanged;
        }

        public void DetachEvents()
        {
            _knockoutUpDownMarketSelectionPO.PropertyChanged -= TradeOrderSummaryPOOwnerOnPropertyChanged;
        }

        private void TradeOrderSummaryPOOwnerOnPropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            if(_propertiesNamesToReact.Contains(e.PropertyName))
            {
                RunDebounceAction();
            }
        }

        private void RunDebounceAction()
        {
            // The debounced action posts to the layout's UI queue. It reads IsInCompactMode when
            // it runs, not when the request was made.
            _debounceDispatcher.Run(() => ConstraintLayoutForAnimation.Post(() => {
                {
                    SetCompactModeViews(_knockoutUpDownMarketSelectionPO.IsInCompactMode);
                }
            }));
        }

        private void HandleKeyboardVisible()
        {
            if(_knockoutUpDownMarketSelectionPO == null)
            {
                return;
            }
            // The current activity's root height decides whether the keyboard is treated as
            // visible.
            var view = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.GetBaseActivity().Root;
            var isKeyboardVisible = _context.IsKeyboardVisible(view.Height);
            SetCompactMode(isKeyboardVisible);
        }

        private void SetCompactMode(bool isKeyboardVisible)
        {
            // The presentation object is written only on a real change. While events are attached,
            // that write can raise PropertyChanged, which also calls RunDebounceAction.
            if (_knockoutUpDownMarketSelectionPO.IsInCompactMode == isKeyboardVisible)
            {
                return;
            }

            _knockoutUpDownMarketSelectionPO.IsInCompactMode = isKeyboardVisible;
            RunDebounceAction();
        }

        private async void SetCompactModeViews(bool isInCompactMode)
        {
            // Held until the fade's OnEnd, so a second update waits for the first animation to
            // finish.
            await _semaphore.WaitAsync();
            var fadeTransition = new Fade();
            var constraintSet = new ConstraintSet();
            var tradeOrderControlViewState = SetTradeOrderSegmentedControlVisibility(isInCompactMode);

            constraintSet.Clone(ConstraintLayoutForAnimation);
            // The ignore visibility mode keeps ApplyTo from overwriting these views' current
            // visibility with the cloned values.
            constraintSet.SetVisibilityMode(Resource.Id.bid_price, ConstraintSet.VisibilityModeIgnore);
            constraintSet.SetVisibilityMode(Resource.Id.offer_price, ConstraintSet.VisibilityModeIgnore);
            constraintSet.SetVisibilityMode(Resource.Id.spread_indicator, ConstraintSet.VisibilityModeIgnore);
            constraintSet.SetVisibilityMode(Resource.Id.summary, ConstraintSet.VisibilityModeIgnore);
            constraintSet.SetVisibilityMode(Resource.Id.up_down_summary, ConstraintSet.VisibilityModeIgnore);
            SetSummarySegmentsTransition(constraintSet, isInCompactMode);

            fadeTransition.SetDuration(150);
            var transitionListener = new TransitionListener();
            transitionListener.OnEnd += () =>
            {
                // Any state other than Invisible is applied only after the fade. An Invisible
                // state was already set before the fade by
                // SetTradeOrderSegmentedControlVisibility.
                TradeOrderSegmentedControl.SetVisibilityIfNotNull(tradeOrderControlViewState);
                fadeTransition?.RemoveListener(transitionListener);
                _semaphore.Release();
            };

            fadeTransition.AddListener(transitionListener);

            // Begun before ApplyTo so that the constraint change is captured and faded over 150.
            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, fadeTransition);
            constraintSet.ApplyTo(ConstraintLayoutForAnimation);
        }

        private void SetViewStateIfInvisible(View view, ViewStates viewState)
        {
            if (viewState == ViewStates.Invisible)
            {
                view.SetVisibilityIfNotNull(viewState);
            }
        }

        private ViewStates SetTradeOrderSegmentedControlVisibility(bool isInCompactMode)
        {
            // The state comes from the compact flag through ToRevertedViewState. Only Invisible is
            // applied immediately, and SetCompactModeViews applies any other state after the
            // transition.
            var tradeOrderControlViewState = isInCompactMode.ToRevertedViewState();
            SetViewStateIfInvisible(TradeOrderSegmentedControl, tradeOrderControlViewState);

            return tradeOrderControlViewState;
        }

        private void SetSummarySegmentsTransition(ConstraintSet set, bool isInCompatMode)
        {
            set.Clear(DirectionSelectionTradeTicketId, ConstraintSet.Top);
            // Compact mode anchors the direction selection below the top info container, and full
            // mode anchors it below the knockout level view. Both use a top margin of 20.
            var (topAnchor, topMargin) = isInCompatMode ? (TopOrderTradeInfoContainerId, 20) : (KnockoutLevelViewId, 20);
            set
                .ConnectTopToBottom(DirectionSelectionTradeTicketId, topAnchor, topMargin);
        }
    }
}
