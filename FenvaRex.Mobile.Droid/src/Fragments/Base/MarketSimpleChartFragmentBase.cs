/*
 * Slides a chart in and out beneath a view chosen by the subclass, and rearranges the layout when
 * the soft keyboard opens or closes. It does this by rewriting constraints on one ConstraintLayout
 * and animating each change with a shared AutoTransition. After the content layout is inflated, it
 * reads the short animation duration, sizes the chart to a third of the screen height and slides
 * the chart down out of sight; setting ChartVisible later slides it up or down. A global-layout
 * listener on the activity root is attached and detached with the fragment's events. While the
 * keyboard shows, it hides a set of controls and pins the recycler view's bottom to the parent
 * instead of to the chart's anchor view.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Transitions;
using FenvaRex.Mobile.Core.Events;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.UILibrary;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Base {
    public abstract class MarketSimpleChartFragmentBase<TViewModel> : AsyncFragmentBase<TViewModel> where TViewModel : class, IChartContainerViewModelBase {
        /// <summary>
        /// Divisor of the display height: on a 2400-pixel-tall screen the chart gets 2400 / 3 = 800
        /// pixels, with integer division dropping any remainder.
        /// </summary>
        private const int PartOfScreenForChart = 3;
        private const int ChartContainerResourceId = Resource.Id.FullscreenChartViewContainer;
        
        /// <summary>
        /// Id of the view whose top edge anchors the chart: when shown, the chart's bottom rests on
        /// this edge; when hidden, its top does. While the keyboard is closed, the recycler view
        /// also ends at this edge.
        /// </summary>
        protected abstract int ViewToPutChartUnderResourceId { get; }
        /// <summary>
        /// Both slide animations reuse this one transition, and each call resets its duration.
        /// </summary>
        private readonly AutoTransition _transitionForBottomButtons = new AutoTransition();
        
        private bool _chartVisible;
        /// <summary>
        /// Setting this starts the slide animation; when the chart container is not in the view,
        /// nothing happens and the value is not stored. ChangeChartVisibilityCanExecute stays false
        /// while a change is in progress.
        /// </summary>
        public bool ChartVisible {
            get {
                return _chartVisible;
            }
            set {
                if (ChartContainer == null) return;

                ViewModel.ChangeChartVisibilityCanExecute = false;

                _chartVisible = value;

                if (_chartVisible) {
                    ChartContainer.Visibility = ViewStates.Visible;
                    AnimateViewUp(ChartContainerResourceId, ViewToPutChartUnderResourceId);
                    // The command is re-enabled right away, because the container is already
                    // Visible and the slide up runs on its own.
                    ViewModel.ChangeChartVisibilityCanExecute = true;
                } else {
                    // The container stays Visible while it slides down and becomes Gone only after
                    // the short animation duration, so the slide can be seen; the command stays
                    // disabled until then.
                    AnimateViewDown(ChartContainerResourceId, ViewToPutChartUnderResourceId);
                    
                    ChartContainer.PostDelayed(() => {
                        // The view may have been torn down during the delay, so the container is
                        // looked up again before it is changed.
                        if (ChartContainer != null) ChartContainer.Visibility = ViewStates.Gone;
                        
                        ViewModel.ChangeChartVisibilityCanExecute = true;
                    }, _shortAnimationDuration);
                }
            }
        }

        /// <summary>
        /// Looked up on each access; null while the fragment has no view.
        /// </summary>
        protected CiSimpleChartView ChartContainer => FragmentView?.FindViewById<CiSimpleChartView>(ChartContainerResourceId);
        /// <summary>
        /// 0 unless a subclass overrides it; every constraint change in this class is applied to
        /// the layout with this id.
        /// </summary>
        protected virtual int ConstraintLayoutForAnimationResourceId => 0;

        private int _shortAnimationDuration;

        public ConstraintLayout ConstraintLayoutForAnimation => FindViewById<ConstraintLayout>(ConstraintLayoutForAnimationResourceId);

        /// <summary>
        /// Judged from the activity root's current height.
        /// </summary>
        protected bool IsKeyboardVisible => Context.IsKeyboardVisible(ActivityRootView.Height);
        protected View ShadowForChartContainer => ConstraintLayoutForAnimation.FindViewById(Resource.Id.sectionRecyclerViewBottomShadow);
        protected virtual int MainButtonResourceId { get; }

        private View ActivityRootView => CurrentActivityExtensions.GetBaseActivity(Platform.CurrentActivity)?.Root;
        
        /// <summary>
        /// Controls hidden while the keyboard shows. The chart is listed only while ChartVisible is
        /// true, so a hidden chart is not made Visible when the keyboard closes. Entries may be
        /// null, and the layout handler skips those.
        /// </summary>
        protected virtual IEnumerable<View> KeyboardStateVolatileControls {
            get {
                yield return MainButton;

                if (ChartVisible) {
                    yield return ChartContainer;
                }

                yield return ShadowForChartContainer;
                yield return ButtonsBackgroundView;
            }
        }
        
        protected virtual CiButton ChartFloatingButton => ConstraintLayoutForAnimation.FindViewById<CiButton>(Resource.Id.ChartFloatingButton, ViewsCache);
        private View MainButton => ConstraintLayoutForAnimation.FindViewById<View>(MainButtonResourceId, ViewsCache);
        /// <summary>
        /// Gone while the keyboard is visible, Visible otherwise.
        /// </summary>
        private ViewStates VisibilityOfNonRecyclerSections => IsKeyboardVisible ? ViewStates.Gone : ViewStates.Visible;
        private View ButtonsBackgroundView => ConstraintLayoutForAnimation.FindViewById<View>(Resource.Id.WatchlistsContainer, ViewsCache);

        /// <summary>
        /// Last visibility the layout handler applied. It starts at default(ViewStates), which is
        /// Visible because Android's VISIBLE is 0, so the handler first acts when the keyboard
        /// opens.
        /// </summary>
        private ViewStates _lastVisibilityForNonRecyclerSections;

        public override void OnDestroyView() {
            ChartContainer?.ViewDidDisappear();
            
            base.OnDestroyView();
        }

        protected override void SetupColors() {
            base.SetupColors();
            
            ButtonsBackgroundView?.SetBackgroundColor("tradeTicketSimulationBackgroundColor");
        }

        protected override void OnContentLayoutInflated() {
            base.OnContentLayoutInflated();
            
            ChartContainer?.ViewDidAppear();
            
            // Read before the startup animation, which uses it as its default duration.
            _shortAnimationDuration = FragmentView.ShortAnimationDuration();

            SetHeightForChartWithConstraintSet();
            // The height is set first; then the chart starts out hidden by sliding down against
            // the anchor view.
            StartupAnimations();
        }

        protected virtual void StartupAnimations() {
            AnimateViewDown(ChartContainerResourceId, ViewToPutChartUnderResourceId);
        }

        #region "Life-cycle Subscriptions/Unsubscriptions" Methods

        protected override void AttachEvents() {
            base.AttachEvents();

            // The handler is added here and removed in DetachEvents; both skip the step when the
            // root or its observer is missing.
            if (ActivityRootView?.ViewTreeObserver != null) {
                ActivityRootView.ViewTreeObserver.GlobalLayout += ViewTreeObserverOnGlobalLayout;
            }
        }

        protected override void DetachEvents() {
            base.DetachEvents();

            if (ActivityRootView?.ViewTreeObserver != null) {
                ActivityRootView.ViewTreeObserver.GlobalLayout -= ViewTreeObserverOnGlobalLayout;
            }
        }

        #endregion

        #region "Miscellaneous" Methods

        protected virtual void ViewTreeObserverOnGlobalLayout(object sender, System.EventArgs e) {
            // Global layout fires often, so the work runs only when the keyboard-driven visibility
            // differs from the last one applied.
            if (!IsViewTreeObserverRunNeeded()) return;
            
            var visibility = VisibilityOfNonRecyclerSections;
            
            foreach (var view in KeyboardStateVolatileControls) {
                if (view == null) continue;

                view.Visibility = visibility;
            }

            var constraintSet = new ConstraintSet();
            constraintSet.Clone(ConstraintLayoutForAnimation);

            // With the keyboard open, the sections below are Gone, so the recycler view stretches
            // to the parent's bottom; with it closed, the recycler view ends at the anchor view's
            // top again.
            if (visibility == ViewStates.Gone) {
                constraintSet.Connect(Resource.Id.recyclerView, ConstraintSet.Bottom, ConstraintSet.ParentId, ConstraintSet.Bottom);
            } else if (visibility == ViewStates.Visible) {
                constraintSet.Connect(Resource.Id.recyclerView, ConstraintSet.Bottom, ViewToPutChartUnderResourceId, ConstraintSet.Top);
            }

            constraintSet.ApplyTo(ConstraintLayoutForAnimation);
            
            // Recorded only after the constraints are applied, so later layout passes with the
            // same keyboard state return early.
            _lastVisibilityForNonRecyclerSections = visibility;
        }

        protected bool IsViewTreeObserverRunNeeded() {
            return Context != null && 
                   ActivityRootView != null && 
                   _lastVisibilityForNonRecyclerSections != VisibilityOfNonRecyclerSections;
        }

        private void SetHeightForChartWithConstraintSet() {
            // Uses the device display height, not the fragment's, so a 1920-pixel display gives a
            // 640-pixel chart.
            var chartHeight = DisplayMetricsCache.DeviceDisplayMetrics.HeightPixels / PartOfScreenForChart;
            
            var constraintSetForChart = new ConstraintSet();
            constraintSetForChart.Clone(ConstraintLayoutForAnimation);
            constraintSetForChart.ConstrainHeight(ChartContainerResourceId, chartHeight);
            
            constraintSetForChart.ApplyTo(ConstraintLayoutForAnimation);
        }

        /// <summary>
        /// Hides the view by attaching its top to the top of resourceBelowId. Both vertical
        /// constraints are cleared first so the old anchor does not conflict. A duration of
        /// int.MinValue means use _shortAnimationDuration.
        /// </summary>
        private void AnimateViewDown(int resourceId, int resourceBelowId, int duration = int.MinValue) {
            var constraintSetBottomNavigation = new ConstraintSet();
            constraintSetBottomNavigation.Clone(ConstraintLayoutForAnimation);
            constraintSetBottomNavigation.Clear(resourceId, ConstraintSet.Bottom);
            constraintSetBottomNavigation.Clear(resourceId, ConstraintSet.Top);
            constraintSetBottomNavigation.Connect(resourceId, ConstraintSet.Top, resourceBelowId, ConstraintSet.Top, 0);
            
            _transitionForBottomButtons.SetDuration(duration == int.MinValue ? _shortAnimationDuration : duration);

            // The delayed transition must begin before ApplyTo so that it records the constraint
            // change and animates it instead of jumping.
            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, _transitionForBottomButtons);
            
            constraintSetBottomNavigation.ApplyTo(ConstraintLayoutForAnimation);
        }

        /// <summary>
        /// Shows the view by attaching its bottom to the top of resourceBelowId, so it sits just
        /// above that view; the steps otherwise match AnimateViewDown.
        /// </summary>
        private void AnimateViewUp(int resourceId, int resourceBelowId, int duration = int.MinValue) {
            var constraintSetBottomNavigation = new ConstraintSet();
            constraintSetBottomNavigation.Clone(ConstraintLayoutForAnimation);
            
            constraintSetBottomNavigation.Clear(resourceId, ConstraintSet.Bottom);
            constraintSetBottomNavigation.Clear(resourceId, ConstraintSet.Top);
            constraintSetBottomNavigation.Connect(resourceId, ConstraintSet.Bottom, resourceBelowId, ConstraintSet.Top, 0);
            
            _transitionForBottomButtons.SetDuration(duration == int.MinValue ? _shortAnimationDuration : duration);

            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, _transitionForBottomButtons);
            
            constraintSetBottomNavigation.ApplyTo(ConstraintLayoutForAnimation);
        }
        #endregion
    }
}
