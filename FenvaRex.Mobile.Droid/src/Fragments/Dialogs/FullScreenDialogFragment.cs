/*
 * Shows the dialog as a full-screen card that slides up over the activity while the activity's
 * content frame shrinks slightly behind it on a black root background. Dragging the card down
 * follows the finger and scales the background back toward full size in step with the drag. On
 * release, the card snaps back or is dismissed. Closing by button, back key or swipe slides the
 * card down, restores the background, and then runs the view model's confirm or cancel command.
 * Two flags, `_isViewShown` and `_isAnimationInProgress`, keep slide-up, slide-down and dragging
 * from overlapping.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using Google.Android.Material.Card;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using Java.Lang;
using Math = System.Math;
using AlertDialog = Android.App.AlertDialog;

namespace FenvaRex.Mobile.Droid.Fragments.Dialogs
{
    [CiDialogPresentation(true, ActivityHostViewModelType = typeof(Core.ViewModels.ShellViewModel), Cancelable = true, AddToBackStack = false)]
    [Register("fenvarex.mobile.droid.fragments.FullScreenDialogFragment")]
    public class FullScreenDialogFragment : FadeInOutAlphaFragment<FullScreenDialogViewModel>, View.IOnTouchListener
    {
        #region Fields

        private const int ToXDelta = 0;
        private const int FullScale = 1;
        private const int FromXDelta = 0;
        private const int DefaultPosition = 0;
        private const float CenterPivotValue = 0.5f;
        /// <summary>
        /// Resting scale of the content frame while the dialog is open: 90 % of its width and 95 %
        /// of its height, pivoting on its centre.
        /// </summary>
        private const float ScaledX = 0.90f;
        private const float ScaledY = 0.95f;

        private readonly TimeSpan _delayAnimationOnResume =  TimeSpan.FromMilliseconds(100);

        private bool _isViewShown;
        private bool _isAnimationInProgress;
        private float _containerOriginalY;
        /// <summary>
        /// Offset from the finger to the container's top, fixed on touch down so the card keeps the
        /// same grip point while dragged.
        /// </summary>
        private float _pointerToContainerDeltaY;
        /// <summary>
        /// The scale last applied to the content frame; each new scale animation starts from here,
        /// so consecutive drag steps and the final scale-up continue without a jump.
        /// </summary>
        private float _previousScaledX = ScaledX;
        private float _previousScaledY = ScaledY;
        /// <summary>
        /// Root background captured before it is turned black, put back once the content frame has
        /// scaled up again.
        /// </summary>
        private Drawable _originalBackground;
        private TranslateAnimation _slideUpAnimation;
        private TranslateAnimation _slideDownAnimation;
        private ScaleAnimation _scaleUpScaleAnimation;
        /// <summary>
        /// Command to run once the slide-down finishes; set by SlideDown, so the latest close
        /// request decides confirm or cancel.
        /// </summary>
        private Action _actionOnAnimationEnd;

        #endregion

        #region Constant Fields

        protected override int FragmentId => Resource.Layout.full_screen_fragment;

        #endregion

        #region Private Properties

        /// <summary>
        /// Looked up on the current activity at each access; it can be null, so every caller uses a
        /// null-conditional call.
        /// </summary>
        private static FrameLayout ContentFrame =>
            Platform.CurrentActivity.FindViewById<FrameLayout>(Resource.Id.content);

        private ConstraintLayout Container => FindViewById<ConstraintLayout>(Resource.Id.container);

        private View ClosingView => FindViewById<View>(Resource.Id.dialog_hide);

        private CiButton ConfirmButton => FindViewById<CiButton>(Resource.Id.okButton);

        private CiButton CancelButton => FindViewById<CiButton>(Resource.Id.cancelButton);

        private ScrollView ScrollView => FindViewById<ScrollView>(Resource.Id.scroll_view);

        /// <summary>
        /// A release above one third of the dialog height snaps the card back, anything lower
        /// dismisses it; e.g. a 1800 px view gives a 600 px threshold.
        /// </summary>
        private float CancelPositionTreshold => FragmentView.Height / 3f;
        #endregion
        #region Public methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _ = base.OnCreateView(inflater, container, savedInstanceState);
            // Resting Y of the container in pixels; drags can't move it above this line and
            // SlideUpAfterSwipe returns it here.
            _containerOriginalY = Resources.GetDimensionPixelSize(Resource.Dimension.dialog_scroll_view_margin_top);

            // Hidden until SlideUp makes it visible, so the card does not flash in place before
            // its entry animation.
            Container.Visibility = ViewStates.Invisible;
            Container.SetBackgroundColor("primaryBackgroundColor");

            return FragmentView;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Only the first resume animates the card in; SlideUpAnimationOnAnimationEnd sets
            // `_isViewShown` and it is never reset, so later resumes skip this.
            if (!_isViewShown)
            {
                await SlideUp(_delayAnimationOnResume);
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Touches are ignored mid-animation and while the scroll view is scrolled away from
            // the top, so scrolling content is not mistaken for a drag-to-dismiss.
            if (e is null ||
                _isAnimationInProgress ||
                v is ScrollView { ScrollY: not DefaultPosition })
            {
                return false;
            }

            var pointerPositionY = e.RawY;
            // E.g. container at 200, finger down at 500 gives a delta of -300; the finger at 650
            // then requests 350 for the container's top.
            var requestedPositionY = pointerPositionY + _pointerToContainerDeltaY;

            // A move that would put the card above its resting Y falls to the default case and is
            // not consumed.
            return e.Action switch
            {
                MotionEventActions.Down => OnTouchDown(pointerPositionY),
                MotionEventActions.Move when requestedPositionY > _containerOriginalY =>
                    OnTouchMove(requestedPositionY),
                MotionEventActions.Up => OnTouchUp(requestedPositionY),
                _ => false
            };

        }
        #endregion
        #region Protected methods

        protected override void AttachEvents()
        {
            base.AttachEvents();
            Dialog.KeyPress += DialogOnKeyPress;
            ClosingView.Click += OnCloseClick;
            ConfirmButton.Click += OnConfirmButtonClick;
            CancelButton.Click += OnCancelButtonClick;
            // Both views get this listener so a drag can start on the card or inside its scroll
            // view.
            Container.SetOnTouchListener(this);
            ScrollView.SetOnTouchListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            ClosingView.Click -= OnCloseClick;
            ConfirmButton.Click -= OnConfirmButtonClick;
            CancelButton.Click -= OnCancelButtonClick;
            Container.SetOnTouchListener(null);
            ScrollView.SetOnTouchListener(null);

            // Animation fields stay null until the first slide, hence the checks before unhooking
            // their end handlers.
            if (_slideUpAnimation is not null)
            {
                _slideUpAnimation.AnimationEnd -= SlideUpAnimationOnAnimationEnd;
            }

            if (_slideDownAnimation is not null)
            {
                _slideDownAnimation.AnimationEnd -= SlideDownAnimationOnAnimationEnd;
            }

            if (_scaleUpScaleAnimation is not null)
            {
                _scaleUpScaleAnimation.AnimationEnd -= ScaleAnimationOnAnimationEnd;
            }
        }
        #endregion
        #region Private methods

        private void OnCloseClick(object sender, EventArgs e) => SlideDownAndCancel();

        private void OnCancelButtonClick(object sender, EventArgs e) => SlideDownAndCancel();

        private void OnConfirmButtonClick(object sender, EventArgs e) => SlideDown(() => ViewModel.ConfirmCommand?.Execute());

        private async Task SlideUp(TimeSpan delayAnimation)
        {
            if (_isAnimationInProgress)
            {
                return;
            }

            // Set before the delay so a second call during the wait returns at the guard above.
            _isAnimationInProgress = true;
            
            await Task.Delay(delayAnimation);
            
            // Must run before the card shows so the area uncovered by the shrinking content frame
            // is black.
            ChangeRootBackgroundColor();

            Container.Visibility = ViewStates.Visible;

            if (_slideUpAnimation is not null)
            {
                _slideUpAnimation.AnimationEnd -= SlideUpAnimationOnAnimationEnd;
            }

            // Starts one full view height below and moves to its own position, so the card rises
            // from the bottom edge over 300 ms.
            _slideUpAnimation = CreateVerticalSlideAnimation(FragmentView.Height, 0);

            var additionalAnimation = CreateScaleDownAnimation();

            // The old handler is removed above, so each slide-up has exactly one end handler
            // attached.
            _slideUpAnimation.AnimationEnd += SlideUpAnimationOnAnimationEnd;

            ContentFrame?.StartAnimation(additionalAnimation);
            Container.StartAnimation(_slideUpAnimation);
        }

        private void SlideUpAnimationOnAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            _isViewShown = true;
            _isAnimationInProgress = false;
        }

        private void ChangeRootBackgroundColor()
        {
            var baseActivity = Platform.CurrentActivity.GetBaseActivity();

            if (baseActivity.Root is null)
            {
                return;
            }
                
            _originalBackground = baseActivity.Root.Background;
            baseActivity.Root.SetBackgroundColor(Color.Black);    
        }

        private void SlideDown(Action actionOnAnimationEnd)
        {
            // Closing is only allowed once the card is fully shown and idle; requests in other
            // states are dropped.
            if (!_isViewShown || _isAnimationInProgress)
            {
                return;
            }

            _actionOnAnimationEnd = actionOnAnimationEnd;
            _isAnimationInProgress = true;

            if (_scaleUpScaleAnimation is not null)
            {
                _scaleUpScaleAnimation.AnimationEnd -= ScaleAnimationOnAnimationEnd;
            }

            if (_slideDownAnimation is not null)
            {
                _slideDownAnimation.AnimationEnd -= SlideDownAnimationOnAnimationEnd;
            }

            // Scales from the last applied scale, which may be a mid-drag value, back to full
            // size.
            _scaleUpScaleAnimation = CreateScaleUpAnimation();
            _slideDownAnimation = CreateVerticalSlideAnimation(DefaultPosition, FragmentView.Height);

            _slideDownAnimation.AnimationEnd += SlideDownAnimationOnAnimationEnd;
            _scaleUpScaleAnimation.AnimationEnd += ScaleAnimationOnAnimationEnd;

            ContentFrame?.StartAnimation(_scaleUpScaleAnimation);
            Container.StartAnimation(_slideDownAnimation);
        }

        private void SlideDownAnimationOnAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // The command runs before the flag clears, so no new slide can start until the close
            // action has been triggered.
            _actionOnAnimationEnd?.Invoke();
            _isAnimationInProgress = false;
        }

        private void ScaleAnimationOnAnimationEnd(object sender, Animation.AnimationEndEventArgs e) => RestoreOriginalBackground();

        private void RestoreOriginalBackground()
        {
            var baseActivity = Platform.CurrentActivity.GetBaseActivity();
            if (baseActivity.Root is not null)
            {
                baseActivity.Root.Background = _originalBackground;
            }
        }

        private ScaleAnimation CreateScaleDownAnimation() => CreateScaleAnimation(FullScale, ScaledX, FullScale, ScaledY);

        private ScaleAnimation CreateScaleUpAnimation() => CreateScaleAnimation(_previousScaledX, FullScale, _previousScaledY, FullScale);

        private void SlideDownAndCancel() => SlideDown(() => ViewModel.CancelCommand?.Execute());

        /// <summary>
        /// Scales around the view's centre; FillAfter keeps the final scale once the 300 ms
        /// animation ends instead of snapping back.
        /// </summary>
        private ScaleAnimation CreateScaleAnimation(float fromX, float toX, float fromY, float toY)
        {
            var animation = new ScaleAnimation(
                fromX: fromX,
                toX: toX,
                fromY: fromY,
                toY: toY,
                pivotXType: Dimension.RelativeToSelf,
                pivotXValue: CenterPivotValue,
                pivotYType: Dimension.RelativeToSelf,
                pivotYValue: CenterPivotValue
            );
            animation.FillAfter = true;
            animation.Duration = 300;
            return animation;
        }

        /// <summary>
        /// The deltas are in pixels relative to the view's laid-out position; FillAfter keeps the
        /// end offset applied.
        /// </summary>
        private TranslateAnimation CreateVerticalSlideAnimation(float from, float to)
        {
            var animation = new TranslateAnimation(FromXDelta, ToXDelta, from, to);
            animation.FillAfter = true;
            animation.Duration = 300;
            return animation;
        }
        
        private void DialogOnKeyPress(object sender, DialogKeyEventArgs e)
        {
            // Only the release of the back key counts, so one press triggers one close attempt.
            if (e.KeyCode != Keycode.Back ||
                e.Event?.Action != KeyEventActions.Up)
            {
                return;
            }
            // Marked handled in every case past this point, so the back key never closes the
            // dialog directly and the slide-down always comes first.
            e.Handled = true;
            // While the dialog is still opening or animating, the close is ignored and the
            // handler stays subscribed for the next back press.
            if (!_isViewShown || _isAnimationInProgress)
            {
                return;
            }
            SlideDownAndCancel();

            // Unsubscribed only after a close has been started, so later back presses during the
            // slide-down are not handled here.
            Dialog!.KeyPress -= DialogOnKeyPress;
        }

        private bool OnTouchDown(float pointerPositionY)
        {
            // Resetting to the resting scale assumes the drag begins from the open state.
            _previousScaledX = ScaledX;
            _previousScaledY = ScaledY;
            _pointerToContainerDeltaY = _containerOriginalY - pointerPositionY;
            return true;
        }

        private bool OnTouchMove(float requestedPositionY)
        {
            if (Container is { } container)
            {
                var containerOriginalHeight = container.Height;
                // Fraction of the container height dragged below the resting Y; e.g. height 1000
                // and a 150 px drag give 0.15, so X becomes 0.90 + 0.10 * 0.15 = 0.915 and Y 0.95
                // + 0.05 * 0.15 = 0.9575.
                var originalYDelta = (requestedPositionY - _containerOriginalY) / containerOriginalHeight;
                var requestedScaledX = ScaledX + (FullScale - ScaledX) * originalYDelta;
                var requestedScaledY = ScaledY + (FullScale - ScaledY) * originalYDelta;
                var animation = CreateScaleAnimation(_previousScaledX, requestedScaledX, _previousScaledY, requestedScaledY);
                // Zero duration applies the new scale at once, while FillAfter keeps it in place
                // until the next step.
                animation.Duration = 0;

                ContentFrame?.StartAnimation(animation);

                // Moves the real view position rather than animating it, so the next touch and the
                // release read where the card is.
                container.SetY(requestedPositionY);
                _previousScaledX = requestedScaledX;
                _previousScaledY = requestedScaledY;
            }
            return true;
        }

        private bool OnTouchUp(float requestedPositionY)
        {
            if (requestedPositionY < CancelPositionTreshold)
            {
                SlideUpAfterSwipe();
            }
            else
            {
                SlideDownAndCancel();
            }
            return true;
        }
        private void SlideUpAfterSwipe()
        {
            // Not the best solution. Animation is loosing the position of the dismissed view after animation ends,
            // that's why we need to move the container manually.
            var animation = CreateScaleAnimation(_previousScaledX, ScaledX, _previousScaledY, ScaledY);
            ContentFrame?.StartAnimation(animation);
            // Stored as the current scale so the next drag or close starts from the resting
            // values.
            _previousScaledX = ScaledX;
            _previousScaledY = ScaledY;

            Container?
                .Animate()?
                .Y(_containerOriginalY)?
                .SetDuration(300)?
                .Start();
        }
        #endregion
    }
}
