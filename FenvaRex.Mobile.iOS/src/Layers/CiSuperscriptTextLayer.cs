namespace FenvaRex.Mobile.iOS.Layers
{
    using System;

    using FenvaRex.Mobile.Core.Models.FormattedText;
    using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
    using FenvaRex.Mobile.Core.Models.FormattedText.Text;
    using FenvaRex.Mobile.iOS.UILibrary;

    using CoreAnimation;

    using CoreGraphics;

    using Foundation;

    using UIKit;

    public partial class CiSuperscriptTextLayer : CATextLayer
    {
        private static UILabel _labelForIntrinsicSize;
        private string _fontName;

        private UIFont _normalTextFont;

        private NSAttributedString _formattedTextWithoutSuperscript;

        private string _textToSuperscriptPosition;

        private int _superscriptLength;

        /// <summary>
        /// We start out with a default state but we can also use the FontName setter. You need it
        /// especially when changing the device language while the app is in use
        /// </summary>
        public CiSuperscriptTextLayer()
        {
            Initialize();
        }

        // This might seem redundant as we use Xamarin.iOS but this constructor version is required to
        // activate the control in IB.
        public CiSuperscriptTextLayer(NSCoder coder)
            : base(coder)
        {
            Initialize();
        }

        protected CiSuperscriptTextLayer(NSObjectFlag t)
            : base(t)
        {
        }

        protected internal CiSuperscriptTextLayer(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// If we need to change the font (e.g. when the user changes the language of the device
        /// outside of the app) we schedule to update the font by adding the name here. It will be
        /// updated in the call of UpdateSizeAndPosition
        /// </summary>
        public string FontName
        {
            set
            {
                this._fontName = value;
            }
        }

        public int ContentLength { get; private set; }

        private CiLabel ParentLabel
        {
            get
            {
                return Superlayer.Delegate as CiLabel;
            }
        }

        private NSAttributedString AttributedText
        {
            get
            {
                return ParentLabel.AttributedText;
            }
        }

        public void UpdateSizeAndPosition()
        {
            // The font is rebuilt only when a non-blank name was set and differs from the current
            // font, so repeated layout passes reuse the same UIFont.
            if (!string.IsNullOrWhiteSpace(this._fontName) && this._normalTextFont?.Name != this._fontName)
            {
                this._normalTextFont = UIFont.FromName(this._fontName, FontSize);
            }

            // The size of the full content is the larger of the size of the text without the
            // superscript and the size of the text with the superscript.
            var w = Bounds.Width;

            ComputeScaledTextSizeIfNeeded(out var actualScaleFactor, out var formattedTextSize);
            var textSize = formattedTextSize;

            // With content, the factor becomes points per character: 120 wide over 10 characters
            // gives 12. Empty content keeps the contents scale, which also keeps this from
            // dividing by zero.
            actualScaleFactor = this.ContentLength == 0 ? actualScaleFactor : textSize.Width / this.ContentLength;

            // Three scaled units of extra height are added below the text; with a factor of 2 and
            // text 20 high the layer is 26 high.
            var neededHeight = textSize.Height + (3 * actualScaleFactor);

            // The layer is anchored 48 scaled units in from the right edge of its current bounds.
            Position = new CGPoint(w - (48 * actualScaleFactor), neededHeight);
            Bounds = new CGRect(0, 0, textSize.Width, neededHeight);
        }

        public void UpdateProperties(IStyledTextBase styledTextBase, CGColor color)
        {
            this.ForegroundColor = color;

            if (styledTextBase == null)
            {
                return;
            }

            // Only the two styled text kinds are built; any other implementation leaves the text
            // null and clears the superscript state below.
            var formattedTextWithSuperscript = styledTextBase is IStyledText stkText
                                                   ? stkText.BuildText()
                                                   : styledTextBase is IStyledTextList stkList
                                                       ? stkList.BuildText()
                                                       : default;

            // The split text is kept only for identifier text with a non-empty superscript;
            // everything else resets the length to zero so sizing falls back to the label's full
            // text.
            if (formattedTextWithSuperscript != null
                && formattedTextWithSuperscript is IdentifierStyledText identifierStyledText
                && !string.IsNullOrEmpty(identifierStyledText.Superscript))
            {
                this._superscriptLength = identifierStyledText.Superscript.Length;
                this._formattedTextWithoutSuperscript = (NSAttributedString)identifierStyledText.SplitText();
            }
            else
            {
                this._superscriptLength = 0;
                this._formattedTextWithoutSuperscript = null;
            }
        }

        /// <summary>
        /// Measures the text without the superscript and the full text, and returns the larger
        /// width and height of the two.
        /// </summary>
        private void ComputeScaledTextSizeIfNeeded(
            out nfloat actualScaleFactor,
            out CGSize resultFormattedTextSize)
        {
            actualScaleFactor = ContentsScale;

            if (this._superscriptLength == 0)
            {
                // Without a superscript the measured text is simply the parent label's text.
                this._formattedTextWithoutSuperscript = AttributedText;
            }

            this.ContentLength = (int)(AttributedText?.Length ?? 0);

            // One shared label is created lazily and reused for every measurement, so it must only
            // be used from the UI thread.
            if (_labelForIntrinsicSize == null)
            {
                _labelForIntrinsicSize = new UILabel();
            }

            _labelForIntrinsicSize.Font = this._normalTextFont;
            _labelForIntrinsicSize.AttributedText = this._formattedTextWithoutSuperscript;
            _labelForIntrinsicSize.SizeToFit();

            var textSize = _labelForIntrinsicSize.IntrinsicContentSize;

            // The second measurement runs only when a superscript exists; otherwise both sizes
            // come from the same layout.
            if (this._superscriptLength != 0)
            {
                _labelForIntrinsicSize.AttributedText = AttributedText;
                _labelForIntrinsicSize.SizeToFit();
            }

            var formattedTextSize = _labelForIntrinsicSize.IntrinsicContentSize;
            resultFormattedTextSize = new CGSize(
                NMath.Max(textSize.Width, formattedTextSize.Width),
                NMath.Max(textSize.Height, formattedTextSize.Height));
        }
    }
}
