/*
 * Shows and hides a single snackbar view in whichever activity currently supplies the snackbar
 * layout, and animates each change with AndroidX transitions. OnActivityChanged caches the root,
 * container and snackbar views in static fields, and ShowSnackbar, HideSnackbar and the constraint
 * refresh do nothing while any of those views is missing. A one-permit semaphore is taken before
 * each show or hide. It is released when that transition ends, or at once when the view is already
 * in the target state, so show and hide sequences run one at a time. The global layout listener
 * keeps the snackbar's bottom margin above the highest view that carries the unconcealable tag.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Transitions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Domain.Adapter.Extensions.SemaphoreSlimExtensions;

namespace FenvaRex.Mobile.Droid.Orchestrators
{
    public static class SnackbarOrchestrator
    {
        /// <summary>
        /// Last bottom offset applied, in pixels. RefreshSnackbarConstraints skips re-laying out
        /// while a newly measured value equals it.
        /// </summary>
        private static int _previousUnconcealableSpace;
        private static ConstraintLayout _snackbarContainer;
        private static CiSnackbar _snackbarView;
        private static View _rootView;
        /// <summary>
        /// A single permit is held from the start of a show or hide until its transition finishes,
        /// so a second call waits for the first animation to end.
        /// </summary>
        private static readonly SemaphoreSlim _semaphore = new(1, 1);
        /// <summary>
        /// Payload currently shown, or null after a hide. It is used to ignore repeated shows of
        /// the same Id and to decide on touch dismissal once showing ends.
        /// </summary>
        private static ISnackbarPayload _snackbarPayload;
        private static AutoTransition _showSnackbarTransition;
        private static TransitionListener _showSnackbarTransitionListener;
        private static AutoTransition _hideSnackbarTransition;
        private static TransitionListener _hideSnackbarTransitionListener;
        private static Activity _activity;

        public static ViewTreeObserver.IOnGlobalLayoutListener OnGlobalLayoutListener { get; }


        static SnackbarOrchestrator()
        {
            // One shared listener instance, so every global layout pass it receives runs the
            // parameterless RefreshSnackbarConstraints.
            OnGlobalLayoutListener = new OnGlobalLayoutListener
            {
                OnGlobalLayoutAction = RefreshSnackbarConstraints
            };
        }

        public static void OnActivityChanged(Activity activity)
        {
            // An activity that does not supply snackbar layout ids clears every cached view.
            // TryGetViews then fails, so show, hide and refresh do nothing until a supplying
            // activity is set.
            if (activity is not ISnackbarLayoutProvider snackbarLayoutProvider)
            {
                _activity = null;
                _rootView = null;
                _snackbarContainer = null;
                _snackbarView = null;

                return;
            }


            _activity = activity;
            _rootView = activity.FindViewById(snackbarLayoutProvider.RootViewId);
            _snackbarContainer = activity.FindViewById<ConstraintLayout>(snackbarLayoutProvider.SnackbarContainerId);
            _snackbarView = activity.FindViewById<CiSnackbar>(snackbarLayoutProvider.SnackbarViewId);
            // Starts the comparison baseline at the minimum space, so the next visible refresh
            // applies constraints unless it measures exactly this value.
            _previousUnconcealableSpace = GetMinimumUnconcealableSpace();
        }

        public static async Task ShowSnackbar(ISnackbarPayload snackbarPayload)
        {
            if (!TryGetViews(out var snackbarContainer, out var snackbarView, out _))
            {
                return;
            }

            // Null payloads are ignored, and so is a payload whose Id matches the one on screen.
            // An empty Guid never counts as a match, so payloads without an Id are not filtered
            // here.
            if (snackbarPayload == null || _snackbarPayload?.Id == snackbarPayload.Id && _snackbarPayload.Id != Guid.Empty)
            {
                return;
            }

            // Held until the show transition ends or until ShowSnackbarView releases it early.
            // View work has to run on the UI thread, hence the main-looper check and the Post
            // otherwise.
            await _semaphore.WaitAsync();

            if (Looper.MyLooper() == Looper.MainLooper)
            {
                RefreshSnackbarConstraints();
                ShowSnackbarView(snackbarPayload, snackbarContainer, snackbarView);
                return;
            }

            // Off the main thread the work is queued on the container's message queue, and the
            // method returns before that work runs while still holding the semaphore.
            snackbarContainer.Post(() =>
            {
                RefreshSnackbarConstraints();
                ShowSnackbarView(snackbarPayload, snackbarContainer, snackbarView);
            });
        }

        public static async Task HideSnackbar()
        {
            if (!TryGetViews(out var snackbarContainer, out var snackbarView, out _))
            {
                return;
            }

            // Waits for any running show or hide to finish before the hide animation starts.
            await _semaphore.WaitAsync();

            if (Looper.MyLooper() == Looper.MainLooper)
            {
                HideSnackbarView(snackbarContainer, snackbarView);
                return;
            }

            snackbarContainer.Post(() => { HideSnackbarView(snackbarContainer, snackbarView); });
        }

        private static void ShowSnackbarView(ISnackbarPayload snackbarPayload, ConstraintLayout snackbarContainer,
            CiSnackbar snackbarView)
        {
            _snackbarPayload = snackbarPayload;
            // The transition and listener are created lazily and reused. The handler is removed
            // before it is added so that repeated shows don't stack duplicate OnEnd subscriptions.
            _showSnackbarTransition ??= new AutoTransition();
            _showSnackbarTransitionListener ??= new TransitionListener();
            _showSnackbarTransitionListener.OnEnd -= ShowSnackbarOnEnd;
            _showSnackbarTransitionListener.OnEnd += ShowSnackbarOnEnd;
            _showSnackbarTransition.AddListener(_showSnackbarTransitionListener);
            // Captures the container's current state so that the content and visibility changes
            // below animate.
            TransitionManager.BeginDelayedTransition(snackbarContainer, _showSnackbarTransition);

            snackbarView.SnackbarPayload = snackbarPayload;

            // An already visible snackbar only gets new content, so the listener is detached and
            // the semaphore released now instead of in ShowSnackbarOnEnd. Touch dismissal is not
            // re-evaluated on this path.
            if (snackbarView.Visibility == ViewStates.Visible)
            {
                _showSnackbarTransition.RemoveListener(_showSnackbarTransitionListener);
                _semaphore.TryRelease();
            }

            snackbarView.Visibility = ViewStates.Visible;
        }

        private static void HideSnackbarView(ConstraintLayout snackbarContainer, CiSnackbar snackbarView)
        {
            _hideSnackbarTransition ??= new AutoTransition();
            _hideSnackbarTransitionListener ??= new TransitionListener();
            _hideSnackbarTransitionListener.OnEnd -= HideSnackbarOnEnd;
            _hideSnackbarTransitionListener.OnEnd += HideSnackbarOnEnd;
            _hideSnackbarTransition.AddListener(_hideSnackbarTransitionListener);
            TransitionManager.BeginDelayedTransition(snackbarContainer, _hideSnackbarTransition);

            // Hiding a snackbar that is already gone releases the semaphore immediately, the same
            // way ShowSnackbarView handles one that is already visible.
            if (snackbarView.Visibility == ViewStates.Gone)
            {
                _hideSnackbarTransition.RemoveListener(_hideSnackbarTransitionListener);
                _semaphore.TryRelease();
            }

            snackbarView.Visibility = ViewStates.Gone;
            // Clearing the payload lets the same Id be shown again after a hide.
            _snackbarPayload = null;
        }

        /// <summary>
        /// Runs when the hide animation ends. It removes any touch dismissal added by
        /// ShowSnackbarOnEnd, then frees the semaphore and detaches the listener.
        /// </summary>
        private static void HideSnackbarOnEnd()
        {
            if (_activity is IActivityBase activityBase)
            {
                activityBase.Touch -= DismissSnackbarOnTouch;
            }

            _semaphore.TryRelease();
            _hideSnackbarTransition.RemoveListener(_hideSnackbarTransitionListener);
        }

        private static void ShowSnackbarOnEnd()
        {
            // Touch dismissal is attached only after the show animation completes, only for
            // payloads that request it, and only on activities that expose Touch.
            if (_snackbarPayload?.DismissOnAnyTouch == true && _activity is IActivityBase activityBase)
            {
                activityBase.Touch += DismissSnackbarOnTouch;
            }

            _semaphore.TryRelease();
            _showSnackbarTransition.RemoveListener(_showSnackbarTransitionListener);
        }

        private static void DismissSnackbarOnTouch(object sender, View.TouchEventArgs e)
        {
            // The touch handler is synchronous, so the hide is started without awaiting it.
            // HideSnackbar itself waits on the semaphore before acting.
            HideSnackbar().FireAndForget();
        }

        private static void RefreshSnackbarConstraints()
        {
            RefreshSnackbarConstraints(false);
        }

        private static void RefreshSnackbarConstraints(bool forceRefresh)
        {
            if (!TryGetViews(out var snackbarContainer, out var snackbarView, out var root))
            {
                return;
            }

            // Without force, a hidden snackbar is left alone. ShowSnackbar calls this before it
            // makes the view visible, so a snackbar that is still hidden at that point returns
            // here.
            if (!forceRefresh && snackbarView.Visibility != ViewStates.Visible)
            {
                return;
            }

            var unconcealableSpace = GetUnconcealableSpace(root);

            // An unchanged measurement means the constraints are not re-applied on every layout
            // pass.
            if (!forceRefresh && _previousUnconcealableSpace == unconcealableSpace)
            {
                return;
            }

            _previousUnconcealableSpace = unconcealableSpace;

            UpdateSnackbarView(snackbarContainer, snackbarView, unconcealableSpace);
        }

        private static void UpdateSnackbarView(ConstraintLayout snackbarContainer, CiSnackbar snackbarView,
            int unconcealableSpace)
        {
            var transition = new ChangeBounds();

            var constraintSet = new ConstraintSet();
            constraintSet.Clone(snackbarContainer);
            // Swaps the snackbar's bottom anchor for one to the parent's bottom, with the computed
            // space as the margin, which places the snackbar above the tagged views.
            constraintSet.Clear(snackbarView.Id, (int) ConstraintSet.Bottom);
            constraintSet.Connect(snackbarView.Id, (int) ConstraintSet.Bottom, (int) ConstraintSet.ParentId,
                (int) ConstraintSet.Bottom, unconcealableSpace);

            // A visible snackbar slides to its new position with ChangeBounds, while a hidden one
            // is repositioned without animation.
            if (snackbarView.Visibility == ViewStates.Visible)
            {
                TransitionManager.BeginDelayedTransition(snackbarContainer, transition);
                constraintSet.ApplyTo(snackbarContainer);
                return;
            }

            constraintSet.ApplyTo(snackbarContainer);
        }

        private static int GetUnconcealableSpace(View root)
        {
            var statusBarHeight = GetStatusBarHeight(root);
            var unconcealableViewTag = _activity.GetString(Resource.String.unconcealable_view_tag);

            // Takes the largest distance from the root's bottom to the top of any view with the
            // tag, or 0 when none are found. Example: a root whose top is at screen y 60 and whose
            // height is 2000, with a tagged view top at screen y 1860, gives 1860 − 60 = 1800 and
            // 2000 − 1800 = 200.
            var unconcealableSpace = root
                .FindViewsWithTag(unconcealableViewTag)
                .Select(x => GetViewTopDistanceFromBottom(x, root, statusBarHeight))
                .OrderByDescending(x => x)
                .FirstOrDefault();

            var minimumUnconcealableSpace = GetMinimumUnconcealableSpace();

            // Raises the result to at least the minimum dimension and then adds the default
            // margin. For example, 200 with a 150 minimum and a 16 margin returns 216.
            if (unconcealableSpace < minimumUnconcealableSpace)
            {
                unconcealableSpace = minimumUnconcealableSpace;
            }

            return unconcealableSpace + GetDefaultMargin();
        }

        private static int GetViewTopDistanceFromBottom(View unconcealableView, View root, int statusBarHeight)
        {
            var unconcealableViewLocation = new int[2];
            unconcealableView.GetLocationOnScreen(unconcealableViewLocation);
            // Converts the screen y into root coordinates by subtracting the root's own screen
            // top.
            var yOffset = unconcealableViewLocation[1] - statusBarHeight;

            return root.Height - yOffset;
        }

        /// <summary>
        /// Returns the root's top on screen, which GetViewTopDistanceFromBottom subtracts as the
        /// status bar offset.
        /// </summary>
        private static int GetStatusBarHeight(View root)
        {
            var rootViewLocation = new int[2];
            root.GetLocationOnScreen(rootViewLocation);
            return rootViewLocation[1];
        }

        /// <summary>
        /// Reads from the cached activity's resources. It is only reached after OnActivityChanged
        /// has stored an activity or after TryGetViews has succeeded.
        /// </summary>
        private static int GetMinimumUnconcealableSpace()
        {
            return _activity.Resources.GetDimensionPixelSize(Resource.Dimension.bottom_taskbar_min_height);
        }

        private static int GetDefaultMargin()
        {
            return _activity.Resources.GetDimensionPixelSize(Resource.Dimension.default_margin);
        }

        /// <summary>
        /// Callers work on these local copies, so a later OnActivityChanged does not swap views in
        /// the middle of a call. The method succeeds only when all three views are cached.
        /// </summary>
        private static bool TryGetViews(out ConstraintLayout snackbarContainer, out CiSnackbar snackbarView,
            out View root)
        {
            snackbarContainer = _snackbarContainer;
            snackbarView = _snackbarView;
            root = _rootView;

            return root is not null && snackbarContainer is not null && snackbarView is not null;
        }
    }
}
