/*
 * Draws a full-size tinted overlay with a transparent cut-out around a spotlight target, and
 * places a child Spotlight view just above or below that cut-out. Assigning SpotlightTarget
 * rebinds this view and the child, hides the child and, for a non-null target, recomputes the
 * child's constraints. Each later draw paints the background, clears the target's shape and copies
 * the target's alpha onto the child. A tap raises OnTargetClicked only while no animation runs and
 * the target reports AreDimensionsHigherThanZero. Colors are read from the theme repository and
 * click handling is wired only while the view is attached.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Constants.UILibrary.Styles.Sizes;
using FenvaRex.Mobile.Core.Spotlight.Delegates;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Views.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.ViewModelBinding.ViewBinders;
using FenvaRex.Mobile.Droid.Spotlight;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using Android.Views;
using FenvaRex.Mobile.Core.Services.Themes;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    [Register("fenvarex.mobile.droid.uilibrary.SpotlightContainer")]
    public class SpotlightContainer : ConstraintLayout, ISpotlightContainerView, IMvxBindingContextOwner
    {
        #region Fields

        private Spotlight _spotlightView;
        private ISpotlightTarget _spotlightTarget;
        /// <summary>
        /// Set on attach and cleared on detach; OnDraw draws nothing while it is false.
        /// </summary>
        private bool _isAttached;
        /// <summary>
        /// Filled by SetColors from the theme entry spotlightBackgroundColor each time the view is
        /// attached.
        /// </summary>
        private Color _backgroundPaintColor;
        private bool _isRunningAnimation;
        private readonly Paint _backgroundPaint = new();
        /// <summary>
        /// Configured with Clear mode in Initialize, so a shape drawn with it erases the background
        /// instead of painting over it.
        /// </summary>
        private readonly Paint _spotlightPaint = new();

        #endregion

        #region Constructors

        public SpotlightContainer(Context context) : base(context) => Initialize(context);

        public SpotlightContainer(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(context, attrs);

        public SpotlightContainer(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) 
            => Initialize(context, attrs, defStyleAttr);

        protected SpotlightContainer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Events

        public event OnTargetClickedHandler OnTargetClicked;

        #endregion

        #region Properties

        public IMvxBindingContext BindingContext { get; set; }
        public bool IsRunningAnimation
        {
            get => _isRunningAnimation;
            set
            {
                _isRunningAnimation = value;
                // Raising CanExecuteChanged lets commands on the target's SpotlightPO re-check
                // their state whenever the animation flag changes.
                SpotlightTarget?.SpotlightPO?.RaiseCanExecuteChanged();
            }
        }

        public ISpotlightTarget SpotlightTarget
        {
            get => _spotlightTarget;
            set
            {
                // The child is hidden before rebinding; OnDraw later restores its alpha from the
                // new target.
                _spotlightView.Alpha = 0f;
                // Both this view's and the child's binding contexts must exist before a target is
                // assigned, because the setter writes their DataContext directly.
                BindingContext.DataContext = value;
                _spotlightTarget = value;
                _spotlightView.BindingContext.DataContext = value?.SpotlightPO;
                // A null target clears the bindings but leaves the child's previous constraints in
                // place.
                if (value != null) 
                    UpdateSpotlightViewPosition(value);
            }
        }

        #endregion

        #region Public methods

        public void HideSpotlightView() => _spotlightView.Alpha = 0f;

        /// <summary>
        /// PostInvalidate queues the redraw, so it can be called from a non-UI thread.
        /// </summary>
        public void Redraw() => PostInvalidate();

        /// <summary>
        /// Post runs the action on the UI thread through this view's message queue.
        /// </summary>
        public void InvokeOnMainThread(Action action) => Post(action);

        public void SetColors()
        {
            _backgroundPaintColor = ThemeRepositoryLocator.Repository["spotlightBackgroundColor"].ToAndroidColor();
        }

        public void ApplyStyle(bool animate = false)
        {
            SetColors();
        }

        #endregion

        #region OnAttachedToWindow & OnDetachedFromWindow

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ApplyStyle(false);
            // Subscribing here and unsubscribing on detach keeps exactly one handler while the
            // view is attached.
            Click += OnClick;
            _isAttached = true;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            Click -= OnClick;
            _isAttached = false;
        }

        #endregion

        #region OnDraw

        protected override void OnDraw(Canvas canvas)
        {
            if (!_isAttached)
                return;

            base.OnDraw(canvas);

            // the background part of the spotlight itsel
            _backgroundPaint.Color = _backgroundPaintColor;
            canvas.DrawRect(0, 0, canvas.Width, canvas.Height, _backgroundPaint);

            // the spotlight shape
            if (SpotlightTarget != null)
            {
                // The Clear-mode paint is handed to the painter together with the target, so a
                // shape drawn with it erases part of the rectangle just drawn.
                PlatformSpotlightPainter.AddShape(canvas, _spotlightPaint, SpotlightTarget);

                // the Spotlight view
                _spotlightView.Alpha = SpotlightTarget.Alpha;
            }
        }

        #endregion

        #region Touch events

        private void OnClick(object sender, EventArgs e)
        {
            // A tap does nothing while an animation runs or when there is no target.
            if (!IsRunningAnimation && 
                (SpotlightTarget?.AreDimensionsHigherThanZero() ?? false))
                OnTargetClicked?.Invoke();
        }

        #endregion

        #region Initialization

        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.SpotlightContainerLayout);
            _spotlightView = FindViewById<Spotlight>(Resource.Id.spotlight_view);

            // A ViewGroup skips OnDraw by default; this turns drawing on so the overlay gets
            // painted.
            SetWillNotDraw(false);
            // hardware acceleration cannot be used with PorterDuffXfermode.Mode.Clear
            SetLayerType(LayerType.Software, null);
            _spotlightPaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Clear));
        }

        #endregion

        #region Helpers

        private void UpdateSpotlightViewPosition(ISpotlightTarget spotlightTarget)
        {
            var spotlightViewId = _spotlightView.Id;
            // Example: if DpToPx(16) gives 48 pixels, the child sits 48 pixels in from each side.
            var margin = Context.DpToPx(16);
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(this);
            // Clearing the child's old constraints first keeps a previous top or bottom anchor
            // from conflicting with the new one.
            constraintSet.Clear(spotlightViewId);

            // A width of 0 lets the child span between its start and end constraints, minus the
            // margins.
            constraintSet.ConstrainWidth(spotlightViewId, 0);
            constraintSet.ConstrainHeight(spotlightViewId, ConstraintSet.WrapContent);
            constraintSet.Connect(spotlightViewId, (int)ConstraintAnchorSide.Start, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Start, margin);
            constraintSet.Connect(spotlightViewId, (int)ConstraintAnchorSide.End, ConstraintSet.ParentId, (int)ConstraintAnchorSide.End, margin);
            constraintSet.SetAlpha(spotlightViewId, 0);

            // check centering
            if (spotlightTarget.Center.Y > Height / 2f)
            {
                // Example: with Height 2000, a target centered at 1550 with TopY 1500, and a
                // 48-pixel margin, the bottom margin is 548, so the child's bottom sits 48 pixels
                // above the target's top.
                int bottomMargin = (int)(Height - spotlightTarget.TopY + Context.DpToPx(16));
                constraintSet.Connect(spotlightViewId, (int)ConstraintAnchorSide.Bottom, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Bottom, bottomMargin);
            }
            else
            {
                // Example: with a target BottomY of 400 and a 48-pixel margin, the child's top
                // sits at 448.
                int topMargin = (int)(spotlightTarget.BottomY + Context.DpToPx(16));
                constraintSet.Connect(spotlightViewId, (int)ConstraintAnchorSide.Top, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Top, topMargin);
            }

            constraintSet.ApplyTo(this);
        }

        #endregion
    }
}
