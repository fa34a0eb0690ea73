/*
 * Shows a market chart that fills the screen. In portrait, a toolbar and a mini trade ticket child
 * fragment sit above the chart; in landscape, only the chart is shown. On view creation it lays
 * out the toolbar and ticket for the current orientation, places the ticket fragment in its
 * container, binds the ticket-open flag and allows landscape. On view destruction it forces
 * portrait again, unless the user is leaving by back navigation or the screen was opened by
 * rotating. The back button is refused in landscape with a toast, a toolbar long press opens a QA
 * market tool, and a one-time spotlight marks the chart area in landscape.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Extensions.FragmentManagerExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System.Threading.Tasks;
using Android.Widget;
using Android.Content.Res;
using MvvmCross.Platforms.Android.Views;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Events;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Charts {
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.RequestBottomNavigationContainer, false,
                            Resource.Animator.fragment_slide_close_enter,
                            Resource.Animator.fragment_slide_close_exit,
                            Resource.Animator.fragment_slide_close_enter,
                            Resource.Animator.fragment_slide_close_exit,
                            int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false,
                            AddToBackStack = true
    )]
    [Register("fenvarex.mobile.droid.fragments.FullscreenChartFragment")]
    public class FullscreenChartFragment : FragmentBase<FullscreenChartViewModel>, IHandleBackButtonPressed, View.IOnLongClickListener {
        private const int MiniTradeTicketContainerId = Resource.Id.MiniTradeTicketContainer;
        private const int FullscreenChartViewContainerId = Resource.Id.FullscreenChartViewContainer;
        private const int IncludedToolbarId = Resource.Id.IncludedToolbar;
        
        // Mini trade ticket
        private bool _isMiniTradeTicketOpen;
        /// <summary>
        /// Bound from the view model. While the ticket is open, the window resizes for the soft
        /// keyboard (AdjustResize); otherwise it pans (AdjustPan).
        /// </summary>
        public bool IsMiniTradeTicketOpen {
            get {
                return _isMiniTradeTicketOpen;
            }
            set {
                _isMiniTradeTicketOpen = value;
                Activity.ChangeSoftInputMode(_isMiniTradeTicketOpen ? SoftInput.AdjustResize : SoftInput.AdjustPan);
            }
        }

        /// <summary>
        /// Set by TryHandleBackButton so that OnDestroyView does not lock orientation when the user
        /// navigates back.
        /// </summary>
        private bool _isNavigatingBack;
        
        protected override int FragmentId => Resource.Layout.fragment_fullscreen_chart;
        public override int ToolbarId => Resource.Id.toolbar;
        protected override bool IsBottomBarVisible => false;
        protected override bool ShouldShowSpotlightOnResume => true;

        private CiExtendedChartView ChartView => FindViewById<CiExtendedChartView>(FullscreenChartViewContainerId);
        
        private View ToolbarView => FindViewById<View>(IncludedToolbarId);

        private FrameLayout MiniTradeTicketLayout => FindViewById<FrameLayout>(MiniTradeTicketContainerId);
        private ConstraintLayout ContainerLayout => FindViewById<ConstraintLayout>(Resource.Id.includedContainer);
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreateView(inflater, container, savedInstanceState);

            ChartView?.ViewDidAppear();
            HasOptionsMenu = true;
            // The layout is settled for the current orientation before the ticket fragment is
            // placed and the bindings are applied.
            UpdateLayout();
            DisplayMiniTradeTicketFragment();

            Bind();
            if (Resources.Configuration.Orientation == Orientation.Portrait && ViewModel.OpenedOnOrientationChange) {
                // If the user used rotate, we just go back, because we probably already have this fragment on the backstack.
                ParentFragmentManager.PopBackStack();
            }

            // Landscape is allowed whichever branch ran above; OnDestroyView may lock to portrait
            // again.
            AllowLandscapeMode();
            
            return FragmentView;
        }

        public override void OnDestroyView() {
            ChartView?.ViewDidDisappear();
            // The soft input mode returns to AdjustPan whatever the ticket state was, so the
            // resize mode does not carry over.
            Activity.ChangeSoftInputMode(SoftInput.AdjustPan);
            
            // Portrait is forced only when the user leaves by a route other than back navigation
            // and the screen was not opened by a rotation.
            if (!_isNavigatingBack && !ViewModel.OpenedOnOrientationChange) {
                AllowOnlyPortraitMode();
            }

            // Spotlight cleanup runs on every view destruction, whichever route led here.
            TryFinishSpotlight();
            
            base.OnDestroyView();
        }

        public override bool CanShowSpotlight()
        {
            // Allowed only in landscape, and only if the spotlight for this screen has not been
            // shown before.
            return base.CanShowSpotlight() &&
                   Resources.Configuration?.Orientation == Orientation.Landscape &&
                   !SpotlightInteractor.HasBeenShown(SpotlightScreen.FullscreenChart);
        }

        public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            // This completes at once, so the rest of the method runs synchronously.
            await Task.CompletedTask;
            if (!CanShowSpotlight()) return null;
                
            var fullscreenChartFragmentContainer = root.FindViewById(FullscreenChartViewContainerId);
            if (fullscreenChartFragmentContainer == null) return null;
                
            // Screen coordinates of the chart container's top-left corner.
            var (l, t) = fullscreenChartFragmentContainer.GetLocationOnScreen();

            // We use bogus views to simulate focus over views because FullscreenChartFragment
            // extends whole window screen space (ViewGroup:MATCH_PARENT, MATCH_PARENT) but
            // it has views inside this ViewGroup (Tool top bar, ticket info, view with chart itself)
            // with exception that ViewGroup below (MarketsWidget) isn't ViewGroup:MATCH_PARENT, so
            // it will be shown under FullscreenChartFragment after orientation change occurs
            // but in the same time it WON'T be taken into account to show Spotlight focus areas
            // because FullscreenChartFragment takes up the whole screen (ViewGroup:MATCH_PARENT, MATCH_PARENT)
            // and hides focus areas.
            var fullscreenChartViewBogusView = new CiBogusView(
                Context,
                l, t,
                fullscreenChartFragmentContainer.Width,
                fullscreenChartFragmentContainer.Height / 3,
                SpotlightPOs.FullScreenChart.Landscape
            );

            // The highlighted area spans the container's full width and a third of its height: a
            // 2000 x 1080 container gives a 2000 x 360 area at its screen position. IsVisible is
            // passed as a delegate, so it is evaluated whenever called rather than now.
            return SpotlightDroidInteractor.ShowSpotlightIfNeeded(
                SpotlightScreen.FullscreenChart,
                () => IsVisible,
                fullscreenChartViewBogusView
            );
        }

        /// <summary>
        /// Returns false, so the long click is not reported as consumed. The market id may be null
        /// when the view model or its market is missing.
        /// </summary>
        public bool OnLongClick(View v) {
            QAMarketTools.ShowQAMarketTool(ViewModel?.Market?.Id);

            return false;
        }

        /// <summary>
        /// Returning true consumes the back press. In landscape, the user is told to rotate and
        /// stays on the screen; in portrait, the flag read by OnDestroyView is set and the result
        /// of TryFinishSpotlight is returned.
        /// </summary>
        public bool TryHandleBackButton() {
            if (Resources.Configuration.Orientation == Orientation.Landscape) {
                Toast.MakeText(Activity, ViewModel.LocalizationProvider["RotateDeviceToPortraitToGoBack"], ToastLength.Short).Show();
                return true;
            }

            _isNavigatingBack = true;
            return TryFinishSpotlight();
        }

        public override void OnDestroy() {
            // Bindings made in Bind are cleared when the fragment itself is destroyed, not when
            // its view is.
            BindingContext?.ClearAllBindings();
            base.OnDestroy();
        }

        #region "Life-cycle Subscriptions/Unsubscriptions" Methods

        protected override void AttachEvents() {
            base.AttachEvents();

            // The toolbar is the long-click target; DetachEvents clears the listener again.
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents() {
            base.DetachEvents();

            Toolbar.SetOnLongClickListener(null);
        }

        #endregion

        #region "Main Methods" Methods
        
        private void UpdateLayout() {
            if (Resources.Configuration.Orientation == Orientation.Portrait) {
                ToolbarView.Visibility = ViewStates.Visible;
                ShowMiniTradeTicket();
            } else {
                ToolbarView.Visibility = ViewStates.Gone;
                HideMiniTradeTicket();
            }
        }
        
        /// <summary>
        /// Collapses the ticket to zero height with its bottom on the toolbar's bottom, matching
        /// the landscape layout where the toolbar is Gone.
        /// </summary>
        private void HideMiniTradeTicket() {
            UpdateMiniTradeTicketBottomConstraint(IncludedToolbarId, ConstraintSet.Bottom);
            UpdateMiniTradeTicketHeight(0);
        }
        /// <summary>
        /// Shows the ticket at its content height with its bottom on the chart's top, so it sits
        /// directly above the chart.
        /// </summary>
        private void ShowMiniTradeTicket() {
            UpdateMiniTradeTicketBottomConstraint(FullscreenChartViewContainerId, ConstraintSet.Top);
            UpdateMiniTradeTicketHeight(ViewGroup.LayoutParams.WrapContent);
        }

        /// <summary>
        /// Only the ticket's bottom constraint is rewritten; its other constraints are kept from
        /// the cloned layout.
        /// </summary>
        private void UpdateMiniTradeTicketBottomConstraint(int endViewId, int constraintSetSide) {
            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(ContainerLayout);
            constraintSet.Connect(MiniTradeTicketContainerId, ConstraintSet.Bottom, endViewId, constraintSetSide);
            constraintSet.ApplyTo(ContainerLayout);
        }

        private void UpdateMiniTradeTicketHeight(int height) {
            // Applied only when the container's layout params are ConstraintLayout params;
            // reassigning them makes the new height take effect.
            if (MiniTradeTicketLayout?.LayoutParameters is ConstraintLayout.LayoutParams layoutParams) {
                layoutParams.Height = height;
                MiniTradeTicketLayout.LayoutParameters = layoutParams;
            }
        }   

        /// <summary>
        /// Reuses a ticket fragment already registered in the child fragment manager under its
        /// Java-name tag, creating one otherwise. It hands the fragment the ticket view model and
        /// puts it in the container with a replace. CommitAllowingStateLoss lets the commit go
        /// through even after the state has been saved.
        /// </summary>
        private void DisplayMiniTradeTicketFragment() {
            var fragmentJavaName = typeof(MiniTradeTicketFragment).FragmentJavaName();
            var miniTradeTicketFragment = (IMvxFragmentView) ChildFragmentManager.FindFragmentByTag(fragmentJavaName);
            
            ChildFragmentManager.ExecutePendingTransactions();
            
            if (miniTradeTicketFragment == null) {
                miniTradeTicketFragment = (IMvxFragmentView) ChildFragmentManager.Instantiate(fragmentJavaName);
            }

            miniTradeTicketFragment.ViewModel = ViewModel.MiniTradeTicketBaseViewModel;

            FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.MiniTradeTicketContainer, (Fragment) miniTradeTicketFragment, fragmentJavaName);
            transaction.CommitAllowingStateLoss();
        }        

        #endregion

        #region "Binding" Methods

        private void Bind() {
            MvxFluentBindingDescriptionSet<FullscreenChartFragment, FullscreenChartViewModel> set = this.CreateBindingSet<FullscreenChartFragment, FullscreenChartViewModel>();
            
            // Keeps the ticket-open property, and with it the soft input mode, in step with the
            // view model.
            set.Bind(this).For(v => v.IsMiniTradeTicketOpen).To(vm => vm.IsMiniTradeTicketOpen);
            
            set.Apply();
        }

        #endregion
    }
}
