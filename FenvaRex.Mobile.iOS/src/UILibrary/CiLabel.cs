/*
 * A UILabel subclass that shows either plain text styled from a LabelStyle or a FormattedText made
 * of styled segments. ApplyStyle is the common entry point, and the FormattedText setter calls it.
 * Without segments, ApplyStyle only sets font, alignment and line count. With segments, it writes
 * per-segment color, paragraph style and baseline offset into _mutableAttributedText over
 * consecutive character ranges, inserts icon attachments and configures a CiSuperscriptTextLayer
 * placed over the label's layer. That layer is created on the first formatted pass and reused
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Labels;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.Layers;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// A custom UILabel to align with the FenvaRex styling framework
    /// </summary>
    [Register("CiLabel"), DesignTimeVisible(true)]
    public partial class CiLabel : UILabel, ISpotlightPOHolder, ICiViewBase
    {
        #region Fields
        /// <summary>
        /// Attributes from each pass accumulate here; the string starts empty, not null.
        /// </summary>
        NSMutableAttributedString _mutableAttributedText = new NSMutableAttributedString();
        FormattedText _formattedText;
        /// <summary>
        /// True only when exactly one segment has non-empty text; the superscript layer is then
        /// left untouched.
        /// </summary>
        bool _onlySingleStyledTextHasContent;
        CiSuperscriptTextLayer _superscriptLayer;
        protected LabelStyle _labelStyle;
        int _state = LabelState.Normal;
        ISpotlightPO _spotlightPO;
        #endregion

        #region Properties

        public bool UsingFormattedText => HasFormattedText;

        public FormattedText FormattedText
        {
            set
            {
                _formattedText = value;
                // Segments "", "Price" and null count as one with content, so the flag is true. A
                // null formatted text or collection gives null, which is not equal to 1.
                _onlySingleStyledTextHasContent =
                    _formattedText?.StyledTextCollection?.Count(s => !string.IsNullOrEmpty(s.Text)) == 1;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Multi-line labels, with Lines of 0 or above 1, are brought in front of their siblings on
        /// every resize.
        /// </summary>
        public override CGRect Bounds
        {
            set
            {
                base.Bounds = value;
                if (Lines != 1 && Superview != null)
                    Superview.BringSubviewToFront(this);
            }
        }
        #endregion

        #region Constructors

        public CiLabel() : base() { }

        /// <summary>
        /// ApplyStyle later sets this back to false through SetLayoutStyle.
        /// </summary>
        public CiLabel(bool translatesAutoresizingMaskIntoConstraints) : base()
        {
            TranslatesAutoresizingMaskIntoConstraints = translatesAutoresizingMaskIntoConstraints;
        }

        public CiLabel(NSCoder coder) : base(coder) { }

        public CiLabel(CGRect frame) : base(frame) { }

        protected CiLabel(NSObjectFlag t) : base(t) { }

        protected internal CiLabel(IntPtr handle) : base(handle) { }
        #endregion

        #region Public Properties
        public ISpotlightPO SpotlightPO
        {
            set
            {
                _spotlightPO = value;
                SetNeedsLayout();
            }
        }

        /// <summary>
        /// Sets font, alignment and colors directly, without running the full ApplyStyle.
        /// </summary>
        public virtual LabelStyle LabelStyle
        {
            set
            {
                _labelStyle = value;
                SetFont();
                SetTextStyle();
                SetColors();
            }
        }

        public virtual int State
        {
            set
            {
                _state = value;
                SetColors();
            }
        }

        /// <summary>
        /// False for a null formatted text and for a null or empty collection.
        /// </summary>
        bool HasFormattedText => _formattedText?.StyledTextCollection?.Any() == true;

        /// <summary>
        /// True when every segment matches the first in font URL, bold and italic. First() needs a
        /// non-empty collection, which callers ensure through HasFormattedText.
        /// </summary>
        bool FormattedTextHasCommonFont => _formattedText.StyledTextCollection.All(s => s.FontUrl == _formattedText.StyledTextCollection.First().FontUrl)
                                           && _formattedText.StyledTextCollection.All(s => s.IsBold == _formattedText.StyledTextCollection.First().IsBold)
                                           && _formattedText.StyledTextCollection.All(s => s.IsItalic == _formattedText.StyledTextCollection.First().IsItalic);

        bool FormattedTextHasCommonFontSize => _formattedText.StyledTextCollection.All(s => s.FontSize == _formattedText.StyledTextCollection.First().FontSize);
        #endregion

        #region Public Methods
        /// <summary>
        /// SetColors reapplies the scheme colors to the attributed text. The given color goes only
        /// to the superscript layer, and null clears that layer's foreground color.
        /// </summary>
        public void UpdateColorForFormattedText(UIColor color)
        {
            SetColors();
            if (HasFormattedText) UpdateSuperscriptColor(color);
        }
        #endregion

        #region Helpers
        void ApplyStyleForFormattedText()
        {
            // The layer must exist before SetSuperscriptIfNeeded uses it.
            CreateAndAddSuperscriptLayerIfNeeded();
            SetColorsForFormattedText();
            SetTextStyleForFormattedText();
            SetSuperscriptIfNeeded();
            // Icons are inserted last, after every attribute range has been computed from the
            // plain segment texts.
            SetMaxLines();
            SetImagesForFormattedText();
            SetNeedsDisplay();
        }

        void SetSuperscriptIfNeeded()
        {
            if (_onlySingleStyledTextHasContent) return;

            // If there are no superscripts yet, the layer gets one placeholder Superscript(0, 0)
            // and a zero-alpha color, so it draws nothing visible.
            if (_superscriptLayer?.Superscripts?.Any() != true)
            {
                _superscriptLayer.AlignmentMode = CATextLayer.AlignmentCenter;
                _superscriptLayer.Highlight = false;
                _superscriptLayer.Superscripts = new[] { new Superscript(0, 0) };
                _superscriptLayer.ForegroundColor = new CGColor(0, 0);
                return;
            }

            _superscriptLayer.AlignmentMode = CATextLayer.AlignmentLeft;
            _superscriptLayer.Highlight = (_formattedText.StyledTextCollection.Any(s => s.Highlight));

            CreateSuperscriptModals();
        }

        void SetPreferredWidthToFixIntrinsicSize()
        {
            // Pins the preferred wrapping width to the current frame width, but only when there is
            // attributed text.
            if (_mutableAttributedText != null && _mutableAttributedText.Length > 0)
            {
                PreferredMaxLayoutWidth = Frame.Width;
            }
        }

        void CreateAndAddSuperscriptLayerIfNeeded()
        {
            // Created once with the label's current frame and named "slayer", then reused.
            if (_superscriptLayer == null)
            {
                (_superscriptLayer = new CiSuperscriptTextLayer(Layer.Frame) { Name = "slayer" })
                    .AddTo(Layer);
            }
        }

        void UpdateSuperscriptColor(UIColor color)
        {
            if (_onlySingleStyledTextHasContent) return;

            _superscriptLayer.Highlight = _formattedText.StyledTextCollection.Any(s => s.Highlight);
            _superscriptLayer.ForegroundColor = color?.CGColor;
            CreateSuperscriptModals();
        }

        void SetNormalText(IStyledTextBase styledTextBase)
        {
            // A zero-alpha color hides any superscript drawing while plain text is shown.
            if (_superscriptLayer != null) _superscriptLayer.ForegroundColor = new CGColor(0, 0);
            Text = styledTextBase?.Text;
        }

        void SetColorsForFormattedText()
        {
            // Each segment's color comes from its color reference, resolved against the theme and
            // the current label scheme.
            SetAttribute(UIStringAttributeKey.ForegroundColor, (styledText, labelScheme) =>
            styledText.ColorReference.GetSchemeColorFromReference(ThemeRepository, labelScheme).ToNativeColor());
        }

        void SetTextStyleForFormattedText()
        {
            // A shared font is applied to the whole label, taken from the first segment; mixed
            // fonts keep the existing Font.
            if (FormattedTextHasCommonFont)
            {
                var styledText = _formattedText.StyledTextCollection.First();
                var font = FormattedText.GetFont(styledText);
                Font = font;
            }

            // One paragraph style object, built from the current alignment, is applied to every
            // segment.
            var paragraphStyle = new NSMutableParagraphStyle { Alignment = TextAlignment };
            SetAttribute(UIStringAttributeKey.ParagraphStyle, (styleText, labelSchemem) => paragraphStyle);

            // Superscript segments are raised by a third of the common font size when all sizes
            // match, so 18 gives 6; otherwise they are raised by half the line height. Other
            // segments stay at 0.
            SetAttribute(UIStringAttributeKey.BaselineOffset, (styleText, labelScheme) =>
            {
                if (styleText.IsSuperscript)
                {
                    if (FormattedTextHasCommonFontSize)
                    {
                        var fontSize = FormattedText.CommonFontSize(styleText);

                        return NSNumber.FromFloat((float)(fontSize / 3));
                    }

                    return NSNumber.FromFloat((float)FormattedText.HalfLineHeight(styleText));
                }

                return NSNumber.FromFloat(0);
            });
        }

        void SetMaxLines()
        {
            // Null means no limit, which UILabel expresses as Lines = 0.
            if (_formattedText.MaxLines == null)
            {
                Lines = 0;
            }
            else
            {
                Lines = (int)_formattedText.MaxLines;
            }
        }

        void SetImagesForFormattedText()
        {
            // Counts attachments already inserted; each one adds a character and shifts later
            // positions.
            var lastIndex = 0;

            foreach (var styledText in _formattedText.StyledTextCollection)
            {
                if (styledText.IconInfo == null) continue;

                NSMutableAttributedString attributedString = _mutableAttributedText;
                var attachment = new NSTextAttachment
                {
                    Image = styledText.IconInfo.GetImage(ThemeRepository),
                };

                var iconSize = (nfloat)styledText.IconInfo.IconSize;
                attachment.Bounds = new CGRect(0, 0, iconSize, iconSize);
                // Icons at segment indexes 3 and 10 end up inserted at 3 and 11.
                attributedString.Insert(NSAttributedString.FromAttachment(attachment), styledText.Index + lastIndex);
                lastIndex += 1;
            }
        }

        void SetAttribute(NSString attributeKey, Func<IStyledTextBase, LabelScheme, NSObject> attributeValue)
        {
            int attributeSetSum = 0;

            // Segments are laid end to end: "Hello" and "World" get ranges (0, 5) and (5, 5). A
            // null text has length 0 and gets an empty range at the current position.
            foreach (var styledText in _formattedText.StyledTextCollection)
            {
                var range = new NSRange(attributeSetSum, styledText.Text?.Length ?? 0);
                _mutableAttributedText.AddAttribute(attributeKey,
                                                    attributeValue(styledText, CurrentScheme),
                                                    range);
                attributeSetSum = (int)(range.Location + range.Length);
            }
        }
        #endregion

        #region Label Methods
        public void SetColors()
        {
            // Labels with plain text get no color from this method.
            if (HasFormattedText)
                SetColorsForFormattedText();
        }

        /// <summary>
        /// Align the label properties with the FenvaRex styling framework
        /// </summary>
        public virtual void ApplyStyle(bool animate = false)
        {
            SetLayoutStyle();
            // Formatted text takes the attributed path; otherwise only font, alignment and line
            // count are set.
            if (HasFormattedText)
                ApplyStyleForFormattedText();
            else
            {
                SetTextStyle();
                SetColors();
            }

            SetNeedsDisplay();
        }

        void SetLayoutStyle()
        {
            TranslatesAutoresizingMaskIntoConstraints = false;
        }

        void SetTextStyle()
        {
            Font = _labelStyle.GetFont();
            // Scheme alignments are matched to UIKit alignments by name; unmatched ones are rendered right-aligned.
            TextAlignment = Enum.TryParse(CurrentScheme.TextAlignment.ToString(), out UITextAlignment alignment) ? alignment : UITextAlignment.Right;
            // 0 lets the text wrap to any number of lines.
            Lines = 0;
        }

        void SetFont()
        {
            Font = _labelStyle.GetFont();
            UpdateConstraints(); // Update Constraints to ensure any new font attributes are respected
        }
        #endregion

        static internal void ResizeWidthAndHeightByAngle(ref double width, ref double height, int angle)
        {
            // Swaps width and height for quarter turns of 90, -90 and 270 degrees, so 100 by 40 at
            // 90 becomes 40 by 100. Other angles, including 180 and -270, leave both unchanged.
            if (angle == 90 || angle == -90 || angle == 270)
            {
                var tempHeight = height;
                height = width;
                width = tempHeight;
            }
        }
    }
}
