/*
 * Renders text in two modes, with styling taken from label schemes looked up by LabelStyle and
 * State. In plain mode, setting LabelStyle or State reapplies font, color, size, line limit and
 * alignment from the current scheme. In formatted mode, a FormattedText made of several styled
 * pieces becomes a SpannableString carrying color, click, typeface, size, superscript and image
 * spans; when UsingFormattedText is false, the first piece is shown as plain text. In plain mode,
 * OnMeasure estimates a size when dynamic font sizing is on. In formatted mode, OnLayout either
 * cuts overflowing multi-line text and adds an ellipsis, or shrinks single-line text until it fits
 * the width; both re-enter ApplyStyleForFormattedText, and the view owns and disposes its
 * SpannableString whenever it is rebuilt, cleared or the view is disposed.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Labels;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using FenvaRex.Mobile.Droid.Factories;
using FenvaRex.Mobile.Droid.Helpers;
using System;
using System.Linq;
using CitySpan = FenvaRex.Mobile.Droid.Controls.Spans;
using AndroidXTextView = AndroidX.AppCompat.Widget.AppCompatTextView;
using NetColor = System.Drawing.Color;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// Register maps this managed class to the given Java class name, so layouts can inflate it by
    /// that name.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiTextView")]
    public class CiTextView : AndroidXTextView, ICiViewBase, ISpotlightPOHolder
    {
        /// <summary>
        /// Passed to CalculateRequiredTextViewSize as its adjustment argument when OnMeasure
        /// computes the plain-text size.
        /// </summary>
        private const float FontSizeAdjustmentForAutoSizeSpacing = 1f;

        /// <summary>
        /// Nullable so that "never set" can be told apart from None. The getter still reports None
        /// for both.
        /// </summary>
        protected LabelStyle? _labelStyle = null;
        /// <summary>
        /// Index into the scheme's stateful font, color and size arrays, so it must stay within
        /// their bounds whenever the scheme supports that state.
        /// </summary>
        private int _state;
        private ISpotlightPO _spotlightPO;
        private CiSpannableFactory _spannableFactory;
        private bool _disposed;
        /// <summary>
        /// True until GetMaxFontSize consumes it. The FormattedText setter turns it back on when
        /// the new full text has a different length, so a new text is measured from its scheme
        /// sizes again.
        /// </summary>
        private bool _shouldAutoScaleFormattedText = true;
        /// <summary>
        /// Cleared once single-line scaling starts. While it is false, HandleMaxLines leaves
        /// single-line mode, max lines and ellipsizing untouched.
        /// </summary>
        private bool _shouldTrimTextAfterScaleFontSize = true;
        /// <summary>
        /// Pixel width of the off-screen layout used to measure text. Text wider than this wraps,
        /// and GetTextWidth adds up the widths of all its lines.
        /// </summary>
        private const int _staticLayoutWidth = 1000;

        /// <summary>
        /// Owned by this view. It is disposed before each rebuild and on Dispose, and it is what
        /// the span helpers and the scaling code edit.
        /// </summary>
        private SpannableString _spannableString;
        private FormattedText _formattedText;
        /// <summary>
        /// Number of characters kept before the ellipsis. Zero means no truncation;
        /// CheckIfTextNeedsTruncation sets it from the layout.
        /// </summary>
        private int _displayedTextLength = 0;
        /// <summary>
        /// Read from the XML attributes. When true, scaling down pins the control's height to its
        /// measured height.
        /// </summary>
        private bool _keepOriginalHeightWhenAutoScalingFormattedText = false;

        public CiTextView(Context context)
            : base(context)
        {
            // Without attributes, Initialize also applies the style itself, because no XML
            // LabelStyle assignment will do it.
            this.Initialize();
        }

        public CiTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Initialize(attrs);
        }

        public CiTextView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            this.Initialize(attrs, defStyleAttr);
        }

        /// <summary>
        /// JNI constructor used when wrapping an existing Java peer. It skips Initialize, so no
        /// spannable factory is installed and no default sizes are cleared.
        /// </summary>
        protected CiTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Looked up again on every access, so it always follows the current LabelStyle.
        /// </summary>
        public LabelScheme CurrentScheme => Schemes.Label[LabelStyle];

        public virtual LabelStyle LabelStyle
        {
            get => _labelStyle ?? LabelStyle.None;
            set
            {
                // Returns early only when both the stored and the new value are None. Reassigning
                // any other style, even the same one, reapplies the style. The first assignment of
                // None also applies it: a null _labelStyle compared with None is false.
                if (_labelStyle == value && value == LabelStyle.None)
                {
                    return;
                }

                _labelStyle = value;
                ApplyStyle(false);
            }
        }

        public virtual int State
        {
            get => _state;
            // Reapplies only the aspects the current scheme marks as stateful. For example, a
            // scheme with only color state support re-runs SetColors alone.
            set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;

                if (CurrentScheme.IsFontStateSupported)
                {
                    SetFont();
                }

                if (CurrentScheme.IsColorStateSupported)
                {
                    SetColors();
                }

                if (CurrentScheme.IsFontSizeStateSupported)
                {
                    SetFontSize();
                }
            }
        }

        public ISpotlightPO SpotlightPO
        {
            // Created lazily on first read, so the getter never returns null unless null was
            // assigned through the setter.
            get => _spotlightPO ?? (_spotlightPO = new SpotlightPO());
            set => _spotlightPO = value;
        }

        public void SetColors()
        {
            // In formatted mode the spans carry the colors, so a view-wide text color is not set
            // here.
            if (UsingFormattedText)
            {
                return;
            }

            // When a FormattedText was set but fell back to plain mode, the color comes from its
            // first piece rather than from the view's own scheme.
            var color = _formattedText != null
                ? GetCurrentColorForFormattedText()
                : GetCurrentColor();

            // A fully transparent result, such as the default returned for whitespace pieces,
            // leaves the current text color unchanged.
            if (color.A == 0)
            {
                return;
            }

            SetTextColor(color);
        }

        public virtual void ApplyStyle(bool animate = false)
        {
            // Color is applied first, then font, line limit and size, then alignment.
            SetColors();
            SetTextStyle();
            SetLayoutStyle();
        }

        protected override void Dispose(bool disposing)
        {
            // Set before anything is released, so a later ApplyStyleForFormattedText call returns
            // without touching the released objects.
            _disposed = true;
            _spannableFactory?.Dispose();
            _spannableFactory = null;
            DisposeSpannableString();

            base.Dispose(disposing);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Formatted text is measured by the base view, with its spans in place.
            if (UsingFormattedText)
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                return;
            }

            var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            var heightMode = MeasureSpec.GetMode(heightMeasureSpec);

            if (ShouldUseBaseOnMeasureImplementation(widthMode, heightMode))
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                return;
            }

            var widthSize = MeasureSpec.GetSize(widthMeasureSpec);
            var heightSize = MeasureSpec.GetSize(heightMeasureSpec);

            // Returns the single-line width and height the text needs at the scheme's full font
            // size.
            var measuredSize = this.CalculateRequiredTextViewSize(CurrentScheme.FontSize, FontSizeAdjustmentForAutoSizeSpacing);

            var measuredWidth = measuredSize.Item1;
            var measuredHeight = measuredSize.Item2;

            // Estimates wrapped height for multi-line auto-sized text. For example, measured width
            // 300 in a 120 px slot with MaxNumberOfLines 3 gives ceil(2.5) = 3 lines, so three
            // times the line height. A measured width of 500 would need 5 lines, but this is
            // capped at 3.
            if (CurrentScheme.IsDynamicFontSizeEnabled &&
                CurrentScheme.MaxNumberOfLines > 1 &&
                measuredWidth > widthSize)
            {
                measuredHeight = Math.Min((int)Math.Ceiling(measuredWidth / (double)widthSize), CurrentScheme.MaxNumberOfLines) * measuredHeight;
            }

            // Padding is added only after the line estimate, so it is not multiplied by the line
            // count.
            measuredWidth = measuredWidth + PaddingStart + PaddingEnd;
            measuredHeight = measuredHeight + PaddingTop + PaddingBottom;

            // AtMost clamps to the parent's limit, Exactly takes the parent's size, and
            // Unspecified uses the measured size. Height follows the same rule below.
            widthSize = widthMode switch
            {
                MeasureSpecMode.AtMost => Math.Min(measuredWidth, widthSize),
                MeasureSpecMode.Exactly => widthSize,
                _ => measuredWidth
            };

            heightSize = heightMode switch
            {
                MeasureSpecMode.AtMost => Math.Min(measuredHeight, heightSize),
                MeasureSpecMode.Exactly => heightSize,
                _ => measuredHeight
            };

            SetMeasuredDimension(widthSize, heightSize);
        }

        private void Initialize(IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            // Clears minimum sizes first, so the base view's defaults do not inflate OnMeasure
            // results.
            ClearDefaults();

            if (attrs is object)
            {
                // Assigning LabelStyle from XML runs the setter, which already applies the style.
                // This is why ApplyStyle is called explicitly only when attrs is null.
                ExtractStyleAttributes(attrs, defStyleAttr, defStyleRes);
            }

            this.SetIncludeFontPadding(false);
            _spannableFactory = new CiSpannableFactory();
            SetSpannableFactory(_spannableFactory);

            if (attrs is null)
            {
                ApplyStyle(false);
            }
        }

        private void ClearDefaults()
        {
            SetMinWidth(0);
            SetMinHeight(0);
            SetMinimumWidth(0);
            SetMinimumHeight(0);
        }

        private void ExtractStyleAttributes(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            // Reads the CiTextView styleable: index 1 holds the label style and index 0 the
            // keep-height flag. The TypedArray is recycled once both are read.
            var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CiTextView, defStyleAttr, defStyleRes);

            LabelStyle = a.GetEnum(1, LabelStyle.None);
            _keepOriginalHeightWhenAutoScalingFormattedText = a.GetBoolean(0, false);

            a.Recycle();
        }

        private Color GetCurrentColor()
        {
            // Without color state support the scheme's single TextColor key is used; otherwise the
            // key is chosen by the current State.
            if (!CurrentScheme.IsColorStateSupported)
            {
                return GetColor(CurrentScheme.TextColor);
            }

            return GetColor(CurrentScheme.StatefulTextColor[State]);
        }

        private void SetLayoutStyle()
        {
            // NotSet leaves whatever alignment the view already has. Any value other than the
            // three mapped ones throws.
            if (CurrentScheme.HorizontalTextAlignment == HorizontalTextAlignment.NotSet)
            {
                return;
            }

            TextAlignment = CurrentScheme.HorizontalTextAlignment switch
            {
                HorizontalTextAlignment.Left => TextAlignment.TextStart,
                HorizontalTextAlignment.Right => TextAlignment.TextEnd,
                HorizontalTextAlignment.Center => TextAlignment.Center,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        private void SetTextStyle()
        {
            SetFont();
            this.SetMaxNumberOfLines(CurrentScheme.MaxNumberOfLines);
            SetFontSize();
        }

        private void SetFont()
        {
            var fontName = CurrentScheme.IsFontStateSupported
                ? CurrentScheme.StatefulFont[State]
                : CurrentScheme.Font;

            // An empty or blank font name leaves the current typeface unchanged.
            if (string.IsNullOrWhiteSpace(fontName))
            {
                return;
            }

            Typeface = Context.GetTypeface(fontName);
        }

        private void SetFontSize()
        {
            // Formatted text sizes come from AbsoluteSize spans, so the view-wide size is left
            // alone.
            if (UsingFormattedText)
            {
                return;
            }

            // Dynamic sizing lets the platform shrink text uniformly between MinFontSize and
            // FontSize in sp steps of FontGranularity.
            if (CurrentScheme.IsDynamicFontSizeEnabled)
            {
                TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(
                    this,
                    CurrentScheme.MinFontSize,
                    CurrentScheme.FontSize,
                    CurrentScheme.FontGranularity,
                    (int)ComplexUnitType.Sp);
            }
            else if(CurrentScheme.ShouldAdjustFontSizeForSmallScreens && 
                    Helpers.DisplayMetricsCache.DeviceDisplayMetrics.IsBelowScreenHeight(660f))
            {
                TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(
                    this,
                    CurrentScheme.SmallScreenFontSize,
                    CurrentScheme.FontSize,
                    CurrentScheme.FontGranularity,
                    (int)ComplexUnitType.Sp);
            }
            else
            {
                var fontSize = CurrentScheme.IsFontSizeStateSupported
                    ? CurrentScheme.StatefulFontSize[State]
                    : CurrentScheme.FontSize;

                // Auto-sizing is switched off before the fixed size is set; otherwise auto-sizing
                // left over from an earlier scheme would override it.
                TextViewCompat.SetAutoSizeTextTypeWithDefaults(this, TextViewCompat.AutoSizeTextTypeNone);
                this.SetTextSize(ComplexUnitType.Sp, fontSize);
            }
        }

        private bool ShouldUseBaseOnMeasureImplementation(MeasureSpecMode widthMode, MeasureSpecMode heightMode)
        {
            // The custom measurement is needed only for dynamic sizing with non-empty text, and
            // only when at least one dimension is not exact.
            var dimensionsAreSetToExactlySomething = widthMode == MeasureSpecMode.Exactly && heightMode == MeasureSpecMode.Exactly;

            var noDynamicScalingNeeded = !CurrentScheme.IsDynamicFontSizeEnabled || Text.IsNullOrEmpty();

            return noDynamicScalingNeeded || dimensionsAreSetToExactlySomething;
        }

        private Color GetColor(string key)
        {
            // Resolves a theme color key through the theme repository and converts it to an
            // Android color.
            return ThemeRepositoryLocator.Repository[key].ToAndroidColor();
        }

        public FormattedText FormattedText 
        { 
            get => _formattedText; 
            set 
            {
                // Re-enables auto-scaling when the full text length changes, for example from "Hi"
                // (2) to "Hello" (5), or from null to any text. Two nulls count as equal.
                if (!_shouldAutoScaleFormattedText && _formattedText?.FullText?.Length != value?.FullText?.Length)
                {
                    _shouldAutoScaleFormattedText = true;
                }

                // Compared before the field is replaced. A change in the first piece's State
                // forces a rebuild even if the full text string is the same.
                var states = AreFormattedTextStatesDifferent(_formattedText, value);

                _formattedText = value;
                // A plain text comparison ignores styling, so ForceSetTextStyle or a state change
                // is needed to rebuild spans for identical text.
                ApplyStyleForFormattedText(ForceSetTextStyle || states);
            } 
        }

        /// <summary>
        /// Zero and int.MinValue are both treated as "no line limit".
        /// </summary>
        private bool IsMaxLinesDefined => CurrentScheme.MaxNumberOfLines != 0 && CurrentScheme.MaxNumberOfLines != int.MinValue;

        /// <summary>
        /// Formatted mode needs a FormattedText in which more than a single styled piece has
        /// content; otherwise the plain-text path is used.
        /// </summary>
        protected virtual bool UsingFormattedText => _formattedText is not null && !_formattedText.OnlySingleStyledTextHasContent();

        public bool ForceSetTextStyle { get; set; }

        public void UpdateColorForFormattedText(Color color)
        {
            // Works on the text currently shown, which must be a SpannableString. A later rebuild
            // from FormattedText creates new color spans again.
            if (base.TextFormatted is not SpannableString spannableString || _formattedText is null)
            {
                return;
            }

            var foregroundSpans = spannableString.GetSpansOfType<ForegroundColorSpan>();

            if (foregroundSpans is not null && foregroundSpans.Length > 0)
            {
                // Removes every foreground color span, so the single view color set below applies
                // to all non-superscript text.
                foregroundSpans.ToList().ForEach(foregroundColorSpan =>
                {
                    spannableString.RemoveSpan(foregroundColorSpan);
                });
            }

            SetTextColor(color);

            // Superscript spans draw with their own stored color, so each one is updated directly.
            if (_formattedText.HasSuperscript)
            {
                spannableString.GetSpansOfType<CitySpan.CiSuperscriptSpan>()
                    .ToList()
                    .ForEach(superscriptSpan => ((CitySpan.CiSuperscriptSpan)superscriptSpan).UpdateColor(color));
            }
        }

        protected virtual Color GetCurrentColorForFormattedText(IStyledTextBase styledTextBase, LabelScheme scheme)
        {
            // Images and whitespace-only pieces get default, which is transparent, and callers
            // such as SetColors treat that as "no color".
            if (styledTextBase is not IStyledText styledText || styledText.IsWhiteSpace)
            {
                return default;
            }

            var colorSetFromCode = styledTextBase.GetStyledProperty<NetColor>(StyledProperty.Color);
            
            // Priority: a color object set from code, then a color key property, then the scheme's
            // stateful color for the piece's own State when supported, then the scheme's
            // TextColor.
            if (!colorSetFromCode.IsEmpty)
            {
                return colorSetFromCode.ToAndroidColor();
            }
            
            var colorKey = styledTextBase.GetStyledProperty<string>(StyledProperty.Color) ?? 
                           (scheme.IsColorStateSupported && styledTextBase.State is int state
                               ? scheme.StatefulTextColor[state]
                               : scheme.TextColor);

            return GetColor(colorKey);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // The base layout runs first, because both checks below read the Layout it produces.
            base.OnLayout(changed, left, top, right, bottom);

            if (!UsingFormattedText)
            {
                return;
            }

            // Truncation runs before scaling. Each step may rebuild the text, which asks for
            // another layout pass.
            CheckIfTextNeedsTruncation();
            ScaleDownOneLineFormattedTextIfNeeded(changed);
        }

        private void ApplyStyleForFormattedText(bool forceSetText)
        {
            // A null piece list or empty full text clears the view and releases the old spannable.
            if (_formattedText?.StyledTexts is null ||
                (_formattedText.FullText.IsNullOrEmpty()))
            {
                DisposeSpannableString();
                SetText((Java.Lang.ICharSequence)null, BufferType.Normal);
                return;
            }

            // Unless forced, an unchanged full text is not rebuilt. This keeps the OnLayout
            // re-entries from looping.
            if (_disposed || this.IsJavaPeerDisposed() || (!forceSetText && Text == _formattedText.FullText))
            {
                return;
            }

            if (!UsingFormattedText)
            {
                // With only one piece having content, the first piece is shown as plain text
                // styled by its own scheme.
                SetNormalText(_formattedText.StyledTexts[0]);
                return;
            }

            DisposeSpannableString();
            // The new string covers the full text. All spans are attached before it is handed to
            // SetTextForFormattedText.
            _spannableString = new SpannableString(_formattedText.FullText);

            SetColorsForFormattedText();
            SetTextStyleForFormattedText();
            SetImagesForFormattedText();
            SetTextForFormattedText(_spannableString);
        }

        private void SetColorsForFormattedText()
        {
            // Every visible piece gets exactly one color-bearing span: a click span when it has a
            // tap handler, otherwise a foreground color span.
            SetSpan((styledText, scheme) =>
            {
                if (styledText.OnTextTapped is not null)
                {
                    return new CitySpan.CiClickSpan(this, styledText.OnTextTapped, GetCurrentColorForFormattedText(styledText, scheme));
                }
                else
                {
                    return new ForegroundColorSpan(GetCurrentColorForFormattedText(styledText, scheme));
                }
            });
        }

        private void SetTextStyleForFormattedText()
        {
            // Line limits and the break strategy are set before spans, so the next layout uses
            // them.
            HandleMaxLines();
            HandleLineBreaks();

            // One common font is applied view-wide; otherwise each text piece gets a typeface span
            // from its scheme, stateful by the piece's own State.
            if (_formattedText.HasCommonFont())
            {
                Typeface = Context.GetTypeface(_formattedText.CommonFont);
            }
            else
            {
                SetSpan((styledText, scheme) =>
                {
                    if (styledText is not IStyledText)
                    {
                        return null;
                    }

                    var fontName = scheme.IsFontStateSupported && styledText.State is int state
                        ? scheme.StatefulFont[state]
                        : scheme.Font;

                    return TypefaceSpanFactory.CreateTypefaceSpan(Context.GetTypeface(fontName));
                });
            }

            SetSpan((styledText, scheme) =>
            {
                if (styledText is not IStyledText)
                {
                    return null;
                }

                // A TextSize property (written by the scaling code) takes priority over the scheme
                // size. It is converted from sp to pixels; for example, 14 sp at a scale factor of
                // 2 gives 28 px.
                var textSize = styledText.GetStyledProperty<int?>(StyledProperty.TextSize) ?? scheme.FontSize;
                var fontSize = (int)TypedValue.ApplyDimension(
                    ComplexUnitType.Sp,
                    textSize,
                    FenvaRex.Mobile.Droid.Helpers.DisplayMetricsCache.DeviceDisplayMetrics);

                // Superscript schemes get a superscript span that carries both size and color
                // instead of a plain size span.
                if (scheme.IsSuperscript)
                {
                    var currentColor = GetCurrentColorForFormattedText(styledText, Schemes.Label[styledText.Style]);

                    return new CitySpan.CiSuperscriptSpan(fontSize, currentColor);
                }

                return new AbsoluteSizeSpan(fontSize);
            });
        }

        private void SetImagesForFormattedText()
        {
            SetSpan((styledText, scheme) =>
            {
                // Only image pieces whose scheme is an ImageLabelScheme get an image span; other
                // pieces return null and are skipped.
                if (styledText is not IStyledImage formattedImage || scheme is not ImageLabelScheme imageLabelScheme)
                {
                    return null;
                }

                // Mutate gives this drawable its own state, so the tint below does not change
                // other users of the same resource.
                var imageDrawable = Context.GetDrawable(formattedImage.ImageName).GetConstantState().NewDrawable().Mutate();

                var nc = styledText.GetStyledProperty<NetColor>(StyledProperty.Color);
                // A color object set from code wins; otherwise the color key property is resolved
                // through the theme.
                var color = nc.IsEmpty
                    ? GetColor(styledText.GetStyledProperty<string>(StyledProperty.Color))
                    : nc.ToAndroidColor();

                imageDrawable.SetTint(color);

                var angle = styledText.GetStyledProperty<int>(StyledProperty.RotateImageAngle);
                // A zero angle uses the tinted drawable as is; any other angle wraps it in a
                // RotatedDrawable.
                Drawable drawable = angle == 0 ? imageDrawable : new RotatedDrawable(imageDrawable, angle);

                // The size is taken from the unrotated drawable and then applied as the bounds of
                // the possibly rotated one.
                var (sizeX, sizeY) = GetImageSize(imageLabelScheme, imageDrawable);

                drawable.SetBounds(0, 0, (int)sizeX, (int)sizeY);
                return new ImageSpan(drawable, SpanAlign.Center);
            });
        }

        private (double, double) GetImageSize(ImageLabelScheme scheme, Drawable drawable)
        {
            // Width and height are overridden independently. A scheme width in dp replaces the
            // intrinsic width, and a missing height keeps the intrinsic height.
            double sizeX = drawable.IntrinsicWidth;

            if (scheme.ImageWidth is not null)
            {
                sizeX = Context.DpToPx((int)scheme.ImageWidth.Value);
            }

            double sizeY = drawable.IntrinsicHeight;

            if (scheme.ImageHeight is not null)
            {
                sizeY = Context.DpToPx((int)scheme.ImageHeight.Value);
            }

            return (sizeX, sizeY);
        }

        private void SetNormalText(IStyledTextBase styledTextBase)
        {
            // Non-text pieces, such as images, cannot be shown as plain text, so the view is
            // cleared.
            if (styledTextBase is not IStyledText styledText)
            {
                DisposeSpannableString();
                SetText((Java.Lang.ICharSequence)null, BufferType.Normal);
                return;
            }

            // Going through the LabelStyle setter reapplies the piece's scheme before the content
            // is set.
            LabelStyle = styledText.Style;
            base.SetText(styledTextBase.Content, BufferType.Normal);
        }

        private void SetTextForFormattedText(Java.Lang.ICharSequence text)
        {
            if (text is null)
            {
                SetText((Java.Lang.ICharSequence)null, BufferType.Normal);
                return;
            }

            // A nonzero saved length shorter than the text triggers truncation; otherwise the full
            // spannable is shown.
            if (TextNeedsTruncation(text))
            {
                SetTruncatedText(text, BufferType.Spannable);
            }
            else
            {
                SetText(text, BufferType.Spannable);
            }
        }

        private bool TextNeedsTruncation(Java.Lang.ICharSequence text)
        {
            // For example, a saved length of 40 against 55 characters truncates, while 0 or 55
            // does not.
            return _displayedTextLength > 0 && _displayedTextLength < text.Length();
        }

        private void SetTruncatedText(Java.Lang.ICharSequence text, BufferType type)
        {
            // Keeps the spans of the first _displayedTextLength characters and adds an ellipsis
            // character, then requests a new layout.
            using var builder = new SpannableStringBuilder(text.SubSequenceFormatted(0, _displayedTextLength));
            builder.Append("…");
            SetText(builder, type);
            RequestLayout();
        }

        private Color GetCurrentColorForFormattedText()
        {
            // An empty piece list yields transparent, which SetColors skips.
            if (!_formattedText.StyledTexts.Any())
            {
                return default;
            }

            var firstStyledText = _formattedText.StyledTexts[0];

            return GetCurrentColorForFormattedText(firstStyledText, Schemes.Label[firstStyledText.Style]);
        }

        private void HandleMaxLines()
        {
            // Once single-line scaling has started, the trimming setup is skipped, so it does not
            // clip text that is being shrunk.
            if (!_shouldTrimTextAfterScaleFontSize)
            {
                return;
            }

            EllipsizeForSingleLine(CurrentScheme.MaxNumberOfLines);
            this.SetMaxNumberOfLines(CurrentScheme.MaxNumberOfLines);
            // Text is ellipsized at the end only when a line limit is defined.
            Ellipsize = IsMaxLinesDefined
                ? TextUtils.TruncateAt.End
                : null;
        }

        private void HandleLineBreaks()
        {
            // Balanced breaking is set once, and only for text that contains superscripts.
            if (!_formattedText.HasSuperscript || BreakStrategy == BreakStrategy.Balanced)
            {
                return;
            }

            BreakStrategy = BreakStrategy.Balanced;
        }

        /// <summary>
        /// Walks the pieces in order and gives each one the range of its content inside the full
        /// text. For example, pieces "Hi " (3), hidden "x" (1) and "there" (5) get spans at 0–3 and
        /// 4–9, with 3–4 left unstyled.
        /// </summary>
        private void SetSpan(Func<IStyledTextBase, LabelScheme, Java.Lang.Object> spanObject)
        {
            if (_spannableString is null || spanObject is null)
            {
                return;
            }

            int spanStart = 0;
            int spannableStringLength = _spannableString.Length();

            foreach (var styledText in _formattedText.StyledTexts)
            {
                // Empty pieces take up no characters, so they neither advance the offset nor get a
                // span.
                if (styledText.Content.IsNullOrEmpty())
                { 
                    continue; 
                }

                if (!styledText.IsContentVisible)
                {
                    // Hidden pieces still take up their characters, so the offset moves past them
                    // without adding a span.
                    spanStart += styledText.Content.Length;
                    continue;
                }

                var spanEnd = spanStart + styledText.Content.Length;

                // A piece starting past the end stops the walk. A piece that overruns the end also
                // ends it, leaving any later pieces without spans.
                if (spanStart >= spannableStringLength)
                {
                    break;
                }
                else if (spanEnd > spannableStringLength)
                { 
                    return; 
                }

                var scheme = Schemes.Label[styledText.Style];
                // A null result from the callback means this piece gets no span of that kind.
                var span = spanObject(styledText, scheme);

                if (span is not null)
                {
                    _spannableString.SetSpan(span, spanStart, spanEnd, SpanTypes.InclusiveInclusive);
                }

                spanStart += styledText.Content.Length;
            }
        }

        private void ScaleDownOneLineFormattedTextIfNeeded(bool wasSizeChanged)
        {
            var text = _formattedText?.FullText;

            // Applies only to dynamically sized single-line formatted text that has a layout and
            // at least one piece.
            if (!CurrentScheme.IsDynamicFontSizeEnabled || 
                Layout == null || 
                MaxLines != 1 ||
                text is null ||
                _formattedText.StyledTexts.Count == 0)
            {
                return;
            }

            // Turning off trimming and ellipsizing lets the text shrink instead of being cut.
            _shouldTrimTextAfterScaleFontSize = false;
            Ellipsize = null;

            var textBounds = new Rect();
            var textPaint = GetTextPaintFromFormattedTextFont();

            var maxFontSize = GetMaxFontSize(wasSizeChanged);

            /*
             * When one of the FormattedText styled text is not visible, it could happen that the 
             * FormattedText is empty and we are not able to calculate the max font size. That's why
             * there is this check to prevent that from happening and crashing.
             */
            if (maxFontSize is 0)
            {
                return;
            }
            
            // Text that already fits the view's width at the maximum size is left unscaled.
            if (GetTextWidth(textPaint, maxFontSize, text, textBounds) <= Width)
            {
                return;
            }

            ScaleDownFontForText(textPaint, textBounds, maxFontSize, text);
            // Forced, because the full text is unchanged while the TextSize properties are new.
            ApplyStyleForFormattedText(forceSetText: true);
        }

        private int GetMaxFontSize(bool wasSizeChanged)
        {
            // After a first scaling, and when the size did not change, the largest stored TextSize
            // is used. Max ignores null properties and returns null only when none are set, in
            // which case the largest scheme size is used.
            if (!wasSizeChanged && !_shouldAutoScaleFormattedText)
            {
                return _formattedText.StyledTexts.Max(s => s.GetStyledProperty<int?>(StyledProperty.TextSize)) ?? _formattedText.StyledTexts.Max(s => Schemes.Label[s.Style].FontSize);
            }

            // Consumes the flag. Later layouts with an unchanged size take the stored-size path
            // above.
            _shouldAutoScaleFormattedText = false;

            // A common font size wins; otherwise the largest scheme size among the pieces is used.
            return !_formattedText.HasCommonFontSize()
                ? _formattedText.StyledTexts.Max(s => Schemes.Label[s.Style].FontSize)
                : _formattedText.CommonFontSize.Value;
        }

        private TextPaint GetTextPaintFromFormattedTextFont()
        {
            var textPaint = new TextPaint();

            // Measurement uses the first piece's font only, chosen with the view's State rather
            // than the piece's.
            var fontName = _formattedText.StyledTexts.Select(s =>
            {
                var scheme = Schemes.Label[s.Style];

                return scheme.IsFontStateSupported
                    ? scheme.StatefulFont[State]
                    : scheme.Font;

            }).First();

            textPaint.SetTypeface(Context.GetTypeface(fontName));

            return textPaint;
        }

        private void ScaleDownFontForText(
            TextPaint textPaint,
            Rect textBounds,
            int maxFontSize,
            string text)
        {
            int tempFontSize = maxFontSize;

            float computedTextWidth;

            do
            {
                // Drops one size step per pass, down to MinFontSize. As a do-while loop, it
                // shrinks at least once even when the maximum already equals the minimum.
                tempFontSize--;

                if (_spannableString is not null && _spannableString.Handle != IntPtr.Zero)
                {
                    UpdateSpannableStringFontSize(tempFontSize); // Make AbsoluteSize the same font size so the computed text width matches what will be drawn
                }

                computedTextWidth = GetTextWidth(textPaint, tempFontSize, text, textBounds);
            } while (computedTextWidth > Width && tempFontSize > CurrentScheme.MinFontSize);

            // Takes one more step off after the loop. For example, a maximum of 20 that fits at 17
            // ends at 16.
            tempFontSize = AdjustFontSizeToControlWidth(tempFontSize);

            foreach (var styledText in _formattedText.StyledTexts)
            {
                var styledTextFontSize = Schemes.Label[styledText.Style].FontSize;
                // Pieces at the maximum size take the new size, and the others scale in proportion
                // with integer division. For example, scheme size 10 with maximum 20 and new size
                // 16 gives 16 * 10 / 20 = 8.
                var adjustedFontSize = styledTextFontSize == maxFontSize
                    ? tempFontSize
                    : (tempFontSize * styledTextFontSize) / maxFontSize; // Percentage based off decreased font size

                styledText.SetStyledProperty<int?>(StyledProperty.TextSize, adjustedFontSize);

                // Pins the height measured before the rebuild, so shrinking the text does not
                // shrink the control.
                if (_keepOriginalHeightWhenAutoScalingFormattedText)
                {
                    SetControlHeightToSizeBeforeScaling();
                }
            }
        }

        private void SetControlHeightToSizeBeforeScaling()
        {
            // Only RelativeLayout parameters are adjusted. Reassigning them makes the view lay out
            // again with the fixed height.
            if (LayoutParameters is not RelativeLayout.LayoutParams layoutParams)
            {
                return;
            }

            layoutParams.Height = MeasuredHeight;
            LayoutParameters = layoutParams;
        }

        private void CheckIfTextNeedsTruncation()
        {
            // Dynamic sizing shrinks text instead of cutting it, and without an ellipsis no room
            // is reserved for one.
            if (Layout is null || Ellipsize is null || CurrentScheme.IsDynamicFontSizeEnabled)
            {
                return;
            }

            // Text within the line limit needs no cut.
            if (Layout.LineCount <= MaxLines)
            {
                return;
            }

            var visibleTextLength = GetVisibleTextLengthWithSpaceForEllipsis();

            // Rebuilding only when the length changes keeps OnLayout from re-entering forever.
            if (visibleTextLength == _displayedTextLength)
            {
                return;
            }

            _displayedTextLength = visibleTextLength;
            ApplyStyleForFormattedText(forceSetText: true);
        }

        private int GetVisibleTextLengthWithSpaceForEllipsis()
        {
            // The end offset of the last allowed line. With end ellipsizing one character is
            // dropped for the ellipsis, so an end of 42 becomes 41.
            var visibleTextLength = Layout.GetLineVisibleEnd(MaxLines - 1);

            if (visibleTextLength > 0 && Ellipsize == TextUtils.TruncateAt.End)
            {
                visibleTextLength--;
            }

            return visibleTextLength;
        }

        private void EllipsizeForSingleLine(int maxLines)
        {
            SetSingleLine(maxLines == 1);
        }

        private static int AdjustFontSizeToControlWidth(int fontSize)
        {
            // Takes one extra step off the fitted size.
            return fontSize - 1;
        }

        private float GetTextWidth(TextPaint textPaint, int fontSize, string text, Rect textBounds)
        {
            // The sp size is turned into pixels by the cached density. For example, 16 at density
            // 3 gives a paint size of 48.
            textPaint.TextSize = fontSize * FenvaRex.Mobile.Droid.Helpers.DisplayMetricsCache.DeviceDensity;

            if (_spannableString is null || _spannableString.Handle == IntPtr.Zero)
            {
                // Without a live spannable, only the plain string's bounds are measured with the
                // paint.
                textPaint.GetTextBounds(text, 0, text.Length, textBounds);
                return textBounds.Width();
            }

            // With spans in place, AbsoluteSize spans override the paint size. This is why the
            // spans are updated to the trial size before each measurement.
            var staticLayout = StaticLayout.Builder.Obtain(
                _spannableString,
                0,
                _spannableString.Length(),
                textPaint,
                _staticLayoutWidth)
            .Build();

            var total = 0f;

            for (int i = 0; i < staticLayout.LineCount; i++)
            {
                total += staticLayout.GetLineWidth(i);
            }

            return total;
        }

        private void UpdateSpannableStringFontSize(int fontSize)
        {
            // Rewrites every size span and superscript span to the given sp size in pixels. The
            // replacements use ExclusiveExclusive rather than the InclusiveInclusive used when the
            // string was built.
            foreach (var span in _spannableString.GetSpans(0, _spannableString.Length(), Java.Lang.Class.FromType(typeof(Java.Lang.Object))))
            {
                if (span is AbsoluteSizeSpan size)
                {
                    var newSize = (int)(fontSize * FenvaRex.Mobile.Droid.Helpers.DisplayMetricsCache.DeviceDensity);

                    // A span already at the target pixel size is left as it is.
                    if (size?.Size == newSize)
                    {
                        continue;
                    }

                    var start = _spannableString.GetSpanStart(size);
                    var end = _spannableString.GetSpanEnd(size);

                    _spannableString.RemoveSpan(size);
                    _spannableString.SetSpan(new AbsoluteSizeSpan(newSize), start, end, SpanTypes.ExclusiveExclusive);
                }
                else if (span is CitySpan.CiSuperscriptSpan superscriptSpan)
                {
                    var start = _spannableString.GetSpanStart(superscriptSpan);
                    var end = _spannableString.GetSpanEnd(superscriptSpan);
                    var textSize = (int)(fontSize * FenvaRex.Mobile.Droid.Helpers.DisplayMetricsCache.DeviceDensity);

                    _spannableString.RemoveSpan(superscriptSpan);
                    // The superscript span is recreated at the new size, keeping the color it
                    // already carries.
                    _spannableString.SetSpan(new CitySpan.CiSuperscriptSpan(textSize, superscriptSpan.GetColor()), start, end, SpanTypes.ExclusiveExclusive);
                }
            }
        }

        private bool AreFormattedTextStatesDifferent(FormattedText first, FormattedText second)
        {
            // Compares only the State of the first piece of each text. Missing texts or pieces
            // count as a null state.
            var firstState = first?.StyledTexts.FirstOrDefault()?.State;
            var secondState = second?.StyledTexts.FirstOrDefault()?.State;

            // Two nulls are equal; a null against a value, such as null against 2, counts as
            // different.
            var areEqual = firstState?.Equals(secondState) ?? secondState?.Equals(firstState) ?? true;

            return !areEqual;
        }

        private void DisposeSpannableString()
        {
            // Skips strings that are already gone or whose Java handle was already released.
            if (_spannableString is null || _spannableString.Handle == IntPtr.Zero)
            {
                return;
            }

            _spannableString.Dispose();
            _spannableString = null;
        }
    }
}
