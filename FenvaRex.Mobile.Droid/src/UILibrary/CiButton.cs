/*
 * A styled Android button that takes its text style, icon size and placement, colors, background
 * corners, shadow and optional badge from the ButtonScheme looked up by its ButtonStyle. Setting
 * ButtonStyle reruns ApplyStyle, which applies text style, image, colors and shadow in that order.
 * Layout passes then reposition the left or right icon, recompute icon-only padding and rebuild
 * the background, because a fully rounded corner depends on the final height. OnMeasure stores the
 * padded text width that those icon placements read, and IsBusy swaps the start icon for a spinner
 * while hiding the text, restoring both afterwards.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Schemes.Common;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.ButtonSchemeExtensions;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using SOLRIRO.FenvaRex.Common.Extensions;
using IMvxAsyncCommand = MvvmCross.Commands.IMvxAsyncCommand;
using int32 = System.Int32;


namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// Exposes the class to Java under this name so layout XML can refer to it.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiButton")]
    public class CiButton : AppCompatButton, ICiViewBase, ISpotlightPOHolder
    {
        /// <summary>
        /// Used unscaled, as pixels, to shift the badge left in OnDraw.
        /// </summary>
        private const int IconCommonPadding = 4;
        /// <summary>
        /// In dp; converted with DpToPixels for the spinner's square bounds.
        /// </summary>
        private const int ProgressBarSize = 24;

        private ButtonStyle _buttonStyle;
        /// <summary>
        /// Set in OnMeasure to the text width plus title margin and border on both sides; the icon
        /// placement run from OnLayout reads it, so it reflects the most recent measure pass.
        /// </summary>
        private int32 _textWidth;
        private string? _topDrawableName;
        /// <summary>
        /// Created lazily by the SpotlightPO getter when nothing was assigned.
        /// </summary>
        private ISpotlightPO? _spotlightPO;
        private IBadgePO? _badgePO;
        private bool _isBusy;
        /// <summary>
        /// Created on the first busy state and reused by later ones.
        /// </summary>
        private CircularProgressDrawable? _circularProgressDrawable;
        /// <summary>
        /// Left padding saved in Initialize and when the spinner is shown, so hiding the spinner
        /// can restore it.
        /// </summary>
        private int32 _paddingLeft;
        private Drawable? _leftDrawable;

        /// <summary>
        /// Without attributes the style stays at the enum's default value; the attribute
        /// constructors read it from XML.
        /// </summary>
        public CiButton(Context context) : base(context)
        {
            Initialize();
        }

        public CiButton(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public CiButton(Context context, IAttributeSet? attrs, int32 defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(attrs, defStyleAttr);
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; Initialize is not run, so no
        /// style is applied here.
        /// </summary>
        protected CiButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Looked up on every access, so every dp helper below follows the current style.
        /// </summary>
        public ButtonScheme CurrentScheme => Schemes.Button[ButtonStyle];

        public ButtonStyle ButtonStyle
        {
            get => _buttonStyle;
            set
            {
                // Assigning the same style does nothing; call ApplyStyle directly to reapply it.
                if (_buttonStyle == value) return;
                _buttonStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Not equality-checked: each assignment shows or hides the spinner again, and
        /// AddOrRemoveProgress keeps the first saved icon when the spinner is already in place.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                AddOrRemoveProgress(value);
            }
        }

        public string? TopDrawableName
        {
            get => _topDrawableName;
            set
            {
                if (_topDrawableName == value)
                    return;
                _topDrawableName = value;

                // The array holds the left, top, right and bottom drawables, so index 1 is the top
                // slot.
                var compoundDrawables = GetCompoundDrawables();
                // When the name is empty or no drawable is found, the existing top drawable stays
                // in place rather than being cleared.
                if (TryCreateTopDrawable(out var topDrawable))
                {
                    compoundDrawables[1] = topDrawable;
                }
                SetCompoundDrawables(compoundDrawables[0], compoundDrawables[1], compoundDrawables[2],
                    compoundDrawables[3]);


            }
        }

        /// <summary>
        /// Read only when a top drawable is created, so changing it later has no effect until
        /// TopDrawableName changes.
        /// </summary>
        public bool UseOriginalImage { get; set; }

        public IBadgePO? BadgePO
        {
            get => _badgePO;
            set
            {
                if (_badgePO == value) return;
                _badgePO = value;
                // The badge is painted in OnDraw, so a redraw is enough.
                Invalidate();
            }
        }

        public ISpotlightPO SpotlightPO
        {
            get => _spotlightPO ??= new SpotlightPO();
            set => _spotlightPO = value;
        }
        
        /// <summary>
        /// Run only when a disabled button receives a finger lift.
        /// </summary>
        public IMvxAsyncCommand? DisabledClickCommand { get; set; }

        private int32 TitleHorizontalMargin => Context.DpToPx(CurrentScheme.TitleHorizontalMargin);

        private int32 IconToTitleMargin => Context.DpToPx(CurrentScheme.IconToTitleMargin);

        private int32 BorderWidth => Context.DpToPx(CurrentScheme.BorderWidth);

        private int32 BadgeDiameter => Context.DpToPx(CurrentScheme.BadgeScheme.Diameter);

        private int32 IconWidth => Context.DpToPx(CurrentScheme.IconWidth);

        private int32 IconHeight => Context.DpToPx(CurrentScheme.IconHeight);

        /// <summary>
        /// int.MinValue marks an unset scheme value here and for FontSize, Width, Height and
        /// TitleHorizontalMargin.
        /// </summary>
        private bool IconHasSpecifiedDimensions =>
            CurrentScheme.IconWidth != int32.MinValue && CurrentScheme.IconHeight != int32.MinValue;

        private bool ViewHasCalculatedDimensions => Width >= 0 && Height >= 0;

        /// <summary>
        /// Needs both the scheme's icon position and a drawable in the matching slot (2 is right, 0
        /// is left).
        /// </summary>
        private bool HasRightDrawable => CurrentScheme.IconPosition == IconPosition.Right && HasDrawable(2);

        private bool HasLeftDrawable => CurrentScheme.IconPosition == IconPosition.Left && HasDrawable(0);

        public override bool OnTouchEvent(MotionEvent? e)
        {
            // The base handler runs first so pressed state and normal clicks behave as usual; its
            // result is returned in every case.
            var parentRet = base.OnTouchEvent(e);
            if (Enabled || e?.Action != MotionEventActions.Up)
            {
                return parentRet;
            }
            // Started without awaiting, so touch handling returns at once.
            DisabledClickCommand?.ExecuteAsync().FireAndForget();
            return parentRet;
        }

        public void ApplyStyle(bool animate = false)
        {
            // SetTextStyle sets padding first; SetImage may then override it for icon-only and
            // top-badge layouts, so this order matters.
            SetTextStyle();
            SetImage();
            SetColors();
            SetShadow();
        }
        
        public void SetColors()
        {
            SetTextColors();
            SetDrawableColors();
            SetBackgroundDrawable();
        }

        protected override void OnLayout(bool changed, int32 left, int32 top, int32 right, int32 bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            // Only a change in bounds reruns the size-dependent steps below.
            if (!changed) return;

            UpdateLeftDrawablePosition();
            UpdateRightDrawablePosition();
            SetIconOnlyPadding();
            // Rebuilt here because a fully rounded corner uses the laid-out height.
            SetBackgroundDrawable();
        }

        protected override void OnMeasure(int32 widthMeasureSpec, int32 heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            var heightMode = MeasureSpec.GetMode(heightMeasureSpec);
            var widthSize = MeasureSpec.GetSize(widthMeasureSpec);
            var heightSize = MeasureSpec.GetSize(heightMeasureSpec);

            // The local shadows the field of the same name; the next line stores the padded value
            // into the field.
            var (_textWidth, textHeight) = this.CalculateRequiredTextViewSize(CurrentScheme.FontSize);
            // Example: text 100 px wide, title margin 16 px, border 1 px gives 100 + (16 + 1) * 2
            // = 134.
            this._textWidth = _textWidth + (TitleHorizontalMargin + BorderWidth) * 2;


            // An unset scheme width uses the larger of the padded text width and the base
            // measurement, or just the base measurement when there is no text; a set width is
            // converted from dp.
            var requiredWidth = CurrentScheme.Width == int32.MinValue
                ? Text.IsNullOrEmpty()
                    ? MeasuredWidth
                    : Math.Max(this._textWidth, MeasuredWidth)
                : Context.DpToPx(CurrentScheme.Width);
            var requiredHeight = CurrentScheme.Height == int32.MinValue
                ? Text.IsNullOrEmpty()
                    ? MeasuredHeight
                    : Math.Max(textHeight, MeasuredHeight)
                : Context.DpToPx(CurrentScheme.Height);

            // Example: a required width of 134 under an AtMost limit of 120 measures as 120;
            // Exactly always takes the parent's size.
            var measuredWidth = widthMode switch
            {
                MeasureSpecMode.AtMost => Math.Min(requiredWidth, widthSize),
                MeasureSpecMode.Exactly => widthSize,
                _ => requiredWidth
            };
            var measuredHeight = heightMode switch
            {
                MeasureSpecMode.AtMost => Math.Min(requiredHeight, heightSize),
                MeasureSpecMode.Exactly => heightSize,
                _ => requiredHeight
            };
            SetMeasuredDimension(measuredWidth, measuredHeight);
        }
        
        protected override void OnDraw(Canvas? canvas)
        {
            base.OnDraw(canvas);
            // Nothing is drawn when the scheme has no badge or the badge is missing or hidden.
            if (CurrentScheme.BadgeScheme == BadgeScheme.None || BadgePO?.IsVisible != true)
                return;

            // Centers the badge on the right edge of a centered icon, then moves it left. Example:
            // width 200, icon 24, badge 16 gives (200 + 24 - 16) / 2 - 4 = 100, so the badge spans
            // 100 to 116 at the top edge.
            var badgeLeft = (MeasuredWidth + IconWidth - BadgeDiameter) / 2 - IconCommonPadding;
            var backgroundPaint = new Paint
            {
                Color = CurrentScheme.BadgeScheme.BackgroundColorKey.ConvertKeyToColor()
            };
            canvas?.DrawOval(badgeLeft, 0, badgeLeft + BadgeDiameter, BadgeDiameter, backgroundPaint);
            if (!BadgePO.HasContent)
                return;

            // The font size is looked up by the badge's content string.
            var contentTextSize = Context.DpToPx(CurrentScheme.BadgeScheme.FontSize[BadgePO.Content]);
            var textPaint = new Paint
            {
                Color = CurrentScheme.BadgeScheme.ForegroundColorKey.ConvertKeyToColor(),
                TextSize = contentTextSize,
                TextAlign = Paint.Align.Center
            };
            // Ascent is negative, so this puts the baseline where the text is vertically centered.
            // Example: diameter 20, ascent -10, descent 3 gives 10 + 3.5 = 13.5.
            var text_y = BadgeDiameter / 2f - (textPaint.Ascent() + textPaint.Descent()) / 2f;
            var text_x = badgeLeft + BadgeDiameter / 2f;
            canvas?.DrawText(BadgePO.Content, text_x, text_y, textPaint);
        }

        private void Initialize(IAttributeSet? attrs = null, int32 defStyleAttr = 0, int32 defStyleRes = 0)
        {
            // Zeroes AppCompat's minimum sizes and padding so scheme values alone decide the size.
            ClearButtonDefaults();
            if (attrs is not null)
            {
                var ta = Context.Theme.ObtainStyledAttributes(attrs, _Microsoft.Android.Resource.Designer.ResourceConstant.Styleable.CiButton,
                    defStyleAttr, defStyleRes);
                // Written to the field directly, bypassing the setter, so the style is applied
                // only once, by the call below.
                _buttonStyle = ta.GetEnum(_Microsoft.Android.Resource.Designer.ResourceConstant.Styleable.CiButton_ButtonStyle, ButtonStyle.Positive);
                // Returns the typed array to the system pool; it must not be read afterwards.
                ta.Recycle();
            }

            ApplyStyle();
            // Captured after styling, so it holds the scheme-driven padding.
            _paddingLeft = PaddingLeft;
        }

        private void AddOrRemoveProgress(bool showSpinner)
        {
            if (showSpinner)
            {
                // The current left padding and left icon are saved so that hiding the spinner can
                // put them back; a spinner already shown keeps the saved ones.
                var currentLeft = GetCompoundDrawablesRelative()[0];
                // When the spinner is already the start drawable, the earlier saved padding and
                // icon are kept rather than overwritten with the spinner.
                if (_circularProgressDrawable is null || currentLeft != _circularProgressDrawable)
                {
                    _paddingLeft = PaddingLeft;
                    _leftDrawable = currentLeft;
                }
                _circularProgressDrawable ??= new CircularProgressDrawable(Context!);

                // Bounds are set explicitly because SetCompoundDrawables uses each drawable's
                // existing bounds.
                _circularProgressDrawable.SetBounds(0, 0, ProgressBarSize.DpToPixels(), ProgressBarSize.DpToPixels());
                _circularProgressDrawable.SetStyle(CircularProgressDrawable.Large);
                // Set after SetStyle, which sets its own stroke width.
                _circularProgressDrawable.SetStrokeWidth(4.DpToPixels());
                _circularProgressDrawable.SetColorSchemeColors([Color.White]);
                // Left padding that centers the spinner. Example: width 200 px and a 72 px spinner
                // give 100 - 36 = 64.
                SetPadding(Width / 2 - _circularProgressDrawable.Bounds.Width() / 2, PaddingTop, PaddingRight,
                    PaddingBottom);
                var compoundDrawables = GetCompoundDrawablesRelative();
                SetCompoundDrawables(_circularProgressDrawable, compoundDrawables[1],
                    compoundDrawables[2], compoundDrawables[3]);
                // Posted so the animation starts on the UI thread after this call returns.
                Post(() => _circularProgressDrawable.Start());
                // Collapses the glyphs horizontally, hiding the text while keeping Text unchanged.
                TextScaleX = 0;
            }
            else
            {
                _circularProgressDrawable?.Stop();
                SetPadding(_paddingLeft, PaddingTop, PaddingRight, PaddingBottom);
                var compoundDrawables = GetCompoundDrawablesRelative();
                // The saved icon is restored only if the spinner still occupies the start slot;
                // otherwise whatever is there now is kept.
                SetCompoundDrawables(
                    _circularProgressDrawable is not null && compoundDrawables[0] == _circularProgressDrawable
                        ? _leftDrawable
                        : compoundDrawables[0], compoundDrawables[1], compoundDrawables[2],
                    compoundDrawables[3]);
                TextScaleX = 1;
            }
        }

        private void ClearButtonDefaults()
        {
            SetMinWidth(0);
            SetMinHeight(0);
            SetMinimumWidth(0);
            SetMinimumHeight(0);
            SetPadding(0, 0, 0, 0);
        }

        private void SetTextStyle()
        {
            // Padding, gravity, typeface and auto-size are skipped unless the scheme sets both a
            // font size and a font name.
            if (CurrentScheme.FontSize == int32.MinValue || CurrentScheme.Font.IsNullOrEmpty()) return;
            if (CurrentScheme.TitleHorizontalMargin != int32.MinValue)
            {
                var paddingLeft = TitleHorizontalMargin;
                var paddingRight = TitleHorizontalMargin;
                // Icon margin is added on the icon's side only when an icon width is set; the left
                // icon is checked first.
                if (CurrentScheme.IconWidth != int32.MinValue)
                {
                    if (HasLeftDrawable)
                    {
                        paddingLeft += IconToTitleMargin;
                    }
                    else if (HasRightDrawable)
                    {
                        paddingRight += IconToTitleMargin;
                    }

                }
                // Vertical padding is reset to zero.
                SetPadding(paddingLeft, 0, paddingRight, 0);
            }

            SetGravity();
            Typeface = Context.GetTypeface(CurrentScheme.Font);
            SetAllCaps(false);
            SetIncludeFontPadding(false);
            SetMaxLines(CurrentScheme.MaxNumberOfLines);

            if (CurrentScheme.HasUnderline)
                PaintFlags |= PaintFlags.UnderlineText;
            else
                PaintFlags &= ~PaintFlags.UnderlineText;

            // Lets the text shrink from FontSize down to MinFontSize in FontGranularity steps, all
            // in sp, to fit the button.
            TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(this, CurrentScheme.MinFontSize,
                CurrentScheme.FontSize, CurrentScheme.FontGranularity,
                (int32)ComplexUnitType.Sp);
        }

        private void SetGravity()
        {
            Gravity = CurrentScheme.Alignment switch
            {
                ButtonHorizontalTextAlignment.Left => GravityFlags.CenterVertical | GravityFlags.Start,
                ButtonHorizontalTextAlignment.Center => GravityFlags.Center,
                ButtonHorizontalTextAlignment.Right => GravityFlags.CenterVertical | GravityFlags.End,
                ButtonHorizontalTextAlignment.Section => GravityFlags.Center,
                _ => GravityFlags.Center
            };
        }

        private void SetTextColors()
        {
            var textColors = CurrentScheme.ToColorStateList(ColorType.Text);
            SetTextColor(textColors);
        }

        private void SetImage()
        {
            // Resizes whichever compound drawables already exist to the scheme's icon size.
            if (this.IconHasSpecifiedDimensions)
            {
                UpdateDrawableSize(IconWidth, IconHeight);
            }

            SetIconOnlyPadding();
            
            if (CurrentScheme.IconPosition == IconPosition.Top && CurrentScheme.BadgeScheme != BadgeScheme.None)
            {
                // With a top icon and a badge, a quarter of the badge diameter is added at the
                // top, below the badge that OnDraw paints from y = 0.
                SetPadding(PaddingLeft, BadgeDiameter / 4, PaddingRight, PaddingBottom);
            }

            // Only top icons get the scheme's icon-to-title gap as compound drawable padding.
            if (CompoundDrawablePadding != IconToTitleMargin &&
                CurrentScheme.IconPosition == IconPosition.Top)
            {
                CompoundDrawablePadding = IconToTitleMargin;
            }
        }

        private void SetDrawableColors()
        {
            var tintList = CurrentScheme.ToColorStateList(ColorType.Icon);
            // The color state list lets each drawable's tint follow the button's enabled and
            // pressed states.
            foreach (var drawable in GetCompoundDrawables())
            {
                drawable?.SetTintList(tintList!);
            }
        }

        private void UpdateDrawableSize(int32 iconWidth, int32 iconHeight)
        {
            foreach (var drawable in GetCompoundDrawables())
            {
                drawable?.SetBounds(0, 0, iconWidth, iconHeight);
            }
        }

        private bool TryCreateTopDrawable(out Drawable? topDrawable)
        {
            topDrawable = _topDrawableName.IsNullOrEmpty() ? null : Context.GetDrawable(_topDrawableName!);

            if (topDrawable is not null)
            {
                if (!UseOriginalImage)
                {
                    topDrawable.SetTintList(CurrentScheme.ToColorStateList(ColorType.Icon)!);
                }
                // Needed because the TopDrawableName setter uses SetCompoundDrawables, which keeps
                // the bounds given here.
                topDrawable.SetBounds(0, 0, IconWidth, IconHeight);
            }

            return topDrawable is not null;
        }
        
        private void UpdateLeftDrawablePosition()
        {
            if (CurrentScheme.IconPosition != IconPosition.Left || CurrentScheme.IconOnly ||
                !TryGetDrawable(0, out var drawable)) return;
            var width = Context.DpToPx(CurrentScheme.IconWidth);
            var height = Context.DpToPx(CurrentScheme.IconHeight);

            // Bounds are relative to the drawable's slot. Example: measured width 300, padded text
            // 150, icon 24, margin 8: 150 > 32, so left = -8 + 63 - 8 = 47.
            var left = -IconToTitleMargin;
            var calWidth = MeasuredWidth - _textWidth;
            if (calWidth > width + IconToTitleMargin)
            {
                left += (calWidth - width) / 2 - IconToTitleMargin;
            }

            drawable!.SetBounds(left, 0, left + width, height);
        }

        private void UpdateRightDrawablePosition()
        {
            if (CurrentScheme.IconPosition != IconPosition.Right || CurrentScheme.IconOnly ||
                !TryGetDrawable(2, out var drawable)) return;
            var width = Context.DpToPx(CurrentScheme.IconWidth);
            var height = Context.DpToPx(CurrentScheme.IconHeight);

            // Centers the icon vertically within the measured height.
            var top = (MeasuredHeight - height) / 2;

            // Example: measured width 300, padded text 150, icon 24, margin 8 gives 75 - 24 - 8 =
            // 43, which becomes -43 and pulls the icon left toward the text; a non-positive value
            // places it at the margin instead.
            var left = (MeasuredWidth - _textWidth) / 2 - IconWidth - IconToTitleMargin;
            left = left > 0 ? -left : IconToTitleMargin;

            drawable!.SetBounds(left, top, left + width, top + height);
        }

        private void SetBackgroundDrawable()
        {
            // A fully rounded corner (int.MaxValue) is skipped when the dimensions check fails;
            // OnLayout calls this again.
            if (CurrentScheme.CornerRadius == int32.MaxValue && !ViewHasCalculatedDimensions) return;
            // Example: a height of 48 px gives a corner radius of 24 px.
            var scaledCornerRadius = CurrentScheme.CornerRadius == int32.MaxValue
                ? (int32)(Height * 0.5f)
                : Context.DpToPx(CurrentScheme.CornerRadius);

            var newDrawable = CurrentScheme.ToBackgroundStateListDrawable(scaledCornerRadius, BorderWidth);
            Background = newDrawable;
            // Jumps straight to the current state so the new background shows without a transition
            // animation.
            newDrawable.JumpToCurrentState();
        }

        private void SetShadow()
        {
            // Removes the default pressed-state elevation animation so elevation comes only from
            // the scheme.
            StateListAnimator = null;
            OutlineProvider = new CiButtonOutlineProvider(Context!);
            Elevation = CurrentScheme.Shadow == Shadow.None
                ? 0
                : Context!.DpToPx((int32)CurrentScheme.Shadow.Blur);
        }

        private bool HasDrawable(int32 drawableIndex)
        {
            return TryGetDrawable(drawableIndex, out _);
        }

        private bool TryGetDrawable(int32 drawableIndex, out Drawable? drawable)
        {
            drawable = null;

            var compoundDrawables = GetCompoundDrawables();
            // Guards against an index past the four compound drawable slots.
            if (drawableIndex >= compoundDrawables.Length) return false;

            drawable = compoundDrawables[drawableIndex];
            return drawable != null;
        }

        private void SetIconOnlyPadding()
        {
            // Runs only for icon-only schemes with a set icon size, and when the view's dimensions
            // check passes.
            if (!CurrentScheme.IconOnly || !IconHasSpecifiedDimensions || !ViewHasCalculatedDimensions) return;
            // Equal padding on both sides centers the icon. Example: a 48 by 48 view with a 24 by
            // 24 icon gives 12 on every side.
            var paddingX = (Width - IconWidth) / 2;
            var paddingY = (Height - IconHeight) / 2;
            SetPadding(paddingX, paddingY, paddingX, paddingY);
        }
    }

    /// <summary>
    /// When the scheme has a shadow, a rounded rectangle shifted by the shadow's X and Y offsets is
    /// used as the outline; otherwise the background's own outline is used.
    /// </summary>
    public class CiButtonOutlineProvider(Context context) : ViewOutlineProvider
    {
        private readonly Context _context = context;

        public override void GetOutline(View? view, Outline? outline)
        {
            if (view is CiButton ciButton && ciButton.CurrentScheme.Shadow != Shadow.None)
            {
                var shadow = ciButton.CurrentScheme.Shadow;
                // For a fully rounded corner the radius is half the height left after the Y
                // offset, since the outline starts at that offset.
                var cornerRadius = ciButton.CurrentScheme.CornerRadius == int32.MaxValue
                    ? (view.Height - shadow.Y) * 0.5f
                    : _context.DpToPx(ciButton.CurrentScheme.CornerRadius);
                // The rectangle runs from the offset to the full size, so the cast shadow appears
                // shifted.
                outline!.SetRoundRect((int32)shadow.X, (int32)shadow.Y, view.Width, view.Height, cornerRadius);
            }
            else
            {
                // Leaves the outline as is when the view has no background.
                view!.Background?.GetOutline(outline!);
            }
        }
    }
}
