/*
 * Draws a text field with a floating title above the text, an underline below it, a wrapping error
 * label under the line and an optional reveal-password button. Most public properties are
 * write-only: each setter stores its value in a private field and calls an Update method that
 * pushes it onto the subviews. UpdateControl ties these together by refreshing the line, every
 * colour and the title's visibility, and it runs on text, title, enable and selection changes and
 * on each EditingChanged event. Line, title and text colours follow one priority: disabled first,
 * then an explicit error, then editing or selected, then the normal colour. LayoutSubviews stacks
 * title, text area, line and error from top to bottom and then refreshes the labels.
 */
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.Settings;
using Foundation;
using MvvmCross.Binding;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("FloatingLabelTextField")]
    public partial class FloatingLabelTextField : UITextField
    {
        #region Locals

        /// <summary>
        /// Fade durations in seconds, shared by the title and error animations: appearing uses 0.2
        /// and disappearing uses 0.3.
        /// </summary>
        private const double TitleFadeInDuration = 0.2;
        private const double TitleFadeOutDuration = 0.3;
        private const float SpaceBetweenUnderlineAndError = 3.0f;
        private const float SpaceBetweenTitleAndUnderline = 3.0f;

        /// <summary>
        /// All three alignments start as Left; each setter below reapplies all three through
        /// UpdateTextAlignment.
        /// </summary>
        private UITextAlignment _layoutDirectionForText = UITextAlignment.Left;
        private UITextAlignment _layoutDirectionForTitle = UITextAlignment.Left;
        private UITextAlignment _layoutDirectionForError = UITextAlignment.Left;

        private UIColor _cachedTextColor;
        private UIColor _placeholderColor;
        private UIFont _placeholderFont;
        private UIFont _titleFont;
        private UIFont _errorFont;
        private UIColor _titleColor;
        private UIColor _lineColor;
        private UIColor _errorColor;
        private UIColor _lineErrorColor;
        private UIColor _textErrorColor;
        private UIColor _titleErrorColor;
        /// <summary>
        /// Not assigned during initialisation, so it stays null until DisabledColor is set, and a
        /// disabled field gets a null colour on its line, title and text until then.
        /// </summary>
        private UIColor _disabledColor;
        private UIColor _selectedTitleColor;
        private UIColor _selectedLineColor;

        /// <summary>
        /// Forced-visibility flag written only by SetTitleVisible; IsTitleVisible ORs it with
        /// whether the field has text.
        /// </summary>
        private bool _titleVisible;
        private string _selectedTitle;
        private string _title;
        /// <summary>
        /// Read only by SelectedLineHeight; the colour rules do not look at highlighting.
        /// </summary>
        private bool _isHighlighted;
        /// <summary>
        /// Only the label's text; whether the label shows depends on _hasErrorMessage alone, so a
        /// message set without HasErrorMessage = true stays at alpha 0.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// These three are created in InitFloatingLabelTextField, and the null checks in the
        /// setters and Update methods cover them being absent.
        /// </summary>
        private UIView _lineView;
        private UILabel _titleLabel;
        private UILabel _errorLabel;

        /// <summary>
        /// Nullable so that "never set" can be told apart from false; only an explicit true counts
        /// as an error in IsErrorVisible and in the colour rules.
        /// </summary>
        private bool? _hasErrorMessage;

        private UIButton _revealPasswordButton;
        private UIImage _revealPasswordImage;
        private bool _isPassword;

        private UIColor _clearButtonColor;
        private UIColor _revealPasswordButtonColor;

        /// <summary>
        /// Read only in MovedToSuperview, so setting it after the field already has a superview
        /// hides the title only when the field is moved again.
        /// </summary>
        private bool _isInfoMessage;

        /// <summary>
        /// Fixed-height constraint: its constant is 0 after initialisation and 56 once
        /// WillMoveToWindow runs.
        /// </summary>
        private NSLayoutConstraint _heightConstraint;

        #endregion

        #region Constructors

        /// <summary>
        /// Each of the three public constructors runs the same initialisation after the base
        /// constructor has finished.
        /// </summary>
        public FloatingLabelTextField()
        {
            InitFloatingLabelTextField();
        }

        public FloatingLabelTextField(CoreGraphics.CGRect frame)
            : base(frame)
        {
            InitFloatingLabelTextField();
        }

        public FloatingLabelTextField(NSCoder coder)
            : base(coder)
        {
            InitFloatingLabelTextField();
        }

        /// <summary>
        /// The handle constructor skips InitFloatingLabelTextField, so the line view, labels and
        /// height constraint all stay null.
        /// </summary>
        public FloatingLabelTextField(IntPtr handler) : base(handler)
        {
        }

        #endregion

        #region Getting and Setting Visual Properties

        /// <summary>
        /// Any of these three setters reapplies every alignment, so setting them in any order gives
        /// the same result.
        /// </summary>
        public UITextAlignment LayoutDirectionForText
        {
            set
            {
                _layoutDirectionForText = value;
                UpdateTextAlignment();
            }
        }

        public UITextAlignment LayoutDirectionForTitle
        {
            set
            {
                _layoutDirectionForTitle = value;
                UpdateTextAlignment();
            }
        }

        public UITextAlignment LayoutDirectionForError
        {
            set
            {
                _layoutDirectionForError = value;
                UpdateTextAlignment();
            }
        }

        /// <summary>
        /// The value is cached so that UpdateTextColor can restore it after a disabled or error
        /// colour has replaced it.
        /// </summary>
        public override UIColor TextColor
        {
            set
            {
                _cachedTextColor = value;
                base.TextColor = value;
                // UpdateTextColor overwrites base.TextColor again at once when the field is
                // disabled or in error, so the value just set is visible only in the normal state.
                UpdateTextColor();
            }
        }

        public UIColor PlaceholderColor
        {
            set
            {
                // The attributed placeholder is built only when font, colour and placeholder text
                // are all non-null; setting just one of them changes nothing on screen.
                _placeholderColor = value;
                UpdatePlaceholder();
            }
        }

        public UIColor ClearButtonColor
        {
            set
            {
                // The colour goes to every UIButton subview that has an image, not only to the
                // clear button.
                _clearButtonColor = value;
                UpdateClearButtonColor();
            }
        }

        public UIColor RevealPasswordButtonColor
        {
            set
            {
                // Applied only if a reveal image exists; the button is tinted by turning its image
                // into a template image.
                _revealPasswordButtonColor = value;
                UpdateRevealPasswordButtonColor();
            }
        }

        public UIFont PlaceholderFont
        {
            set
            {
                _placeholderFont = value;
                UpdatePlaceholder();
            }
        }

        public UIFont TitleFont
        {
            set
            {
                // Stored as well so that CreateTitleLabel can use it; the label is updated
                // directly only if it already exists.
                _titleFont = value;
                if(_titleLabel != null)
                    _titleLabel.Font = value;
            }
        }

        public UIColor TitleColor
        {
            set
            {
                // Used only in the normal state: disabled, error and editing or selected states
                // each take their own colour first.
                _titleColor = value;
                UpdateTitleColor();
            }
        }

        public UIFont ErrorFont
        {
            set
            {
                _errorFont = value;
                if(_errorLabel != null)
                    _errorLabel.Font = value;
            }
        }

        public UIColor LineColor
        {
            set
            {
                _lineColor = value;
                UpdateLineColor();
            }
        }

        public UIColor ErrorColor
        {
            set
            {
                _errorColor = value;
                // The error label always uses this colour, whatever the enabled, error or editing
                // state.
                UpdateErrorColor();
            }
        }

        public UIColor LineErrorColor
        {
            set
            {
                _lineErrorColor = value;
                UpdateLineColor();
            }
        }

        public UIColor TextErrorColor
        {
            set
            {
                _textErrorColor = value;
                UpdateTextColor();
            }
        }

        public UIColor TitleErrorColor
        {
            set
            {
                _titleErrorColor = value;
                UpdateTitleColor();
            }
        }

        public UIColor DisabledColor
        {
            set
            {
                _disabledColor = value;
                // The title is not refreshed here, so it picks up the disabled colour on the next
                // UpdateControl.
                UpdateLineColor();
                UpdateTextColor();
            }
        }

        public UIColor SelectedTitleColor
        {
            set
            {
                _selectedTitleColor = value;
                UpdateTitleColor();
            }
        }

        public UIColor SelectedLineColor
        {
            set
            {
                _selectedLineColor = value;
                UpdateLineColor();
            }
        }

        /// <summary>
        /// A height of zero hides the line instead of keeping a zero-height view; only the height
        /// is changed and the rest of the frame is kept.
        /// </summary>
        public nfloat LineHeight
        {
            set
            {
                // _lineView is read here without a null check, so LineHeight may only be set after
                // CreateLineView has run, as InitFloatingLabelTextField does.
                _lineView.Hidden = value == 0;
                // LayoutSubviews reads this height back from the frame, so the value set here
                // lasts across later layout passes.
                _lineView.Frame = new CoreGraphics.CGRect(x: _lineView.Frame.X, y: _lineView.Frame.Y, width: _lineView.Frame.Width, height: value);
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Applies only while the field is editing, selected or highlighted; otherwise the value is
        /// dropped and not stored for later.
        /// </summary>
        public nfloat SelectedLineHeight
        {
            set
            {
                if(IsEditingOrIsSelected || _isHighlighted)
                    LineHeight = value;
            }
        }

        public bool IsPassword
        {
            set
            {
                _isPassword = value;
                // UpdateRevealPassword also calls FixCaretPosition, so setting this reassigns Text
                // twice and runs UpdateControl each time.
                UpdateRevealPassword();
            }
        }

        public UIImage RevealPasswordImage
        {
            set
            {
                _revealPasswordImage = value;
                UpdateRevealPassword();
            }
        }

        public string ErrorMessage
        {
            set
            {
                _errorMessage = value;
                UpdateErrorLabel();
            }
        }

        public bool IsHighlighted
        {
            set
            {
                _isHighlighted = value;
                // UpdateLineView refreshes the line colour and width, but the highlight flag does
                // not change the colour.
                UpdateLineView();
            }
        }

        /// <summary>
        /// Setting this refreshes only the error label; the line, title and text colours pick up
        /// the error state on the next UpdateControl.
        /// </summary>
        public bool HasErrorMessage
        {
            set
            {
                _hasErrorMessage = value;
                UpdateErrorLabel();
            }
        }

        public bool IsInfoMessage
        {
            set
            {
                _isInfoMessage = value;
                UpdateErrorLabel();
            }
        }

        public override string Text
        {
            set
            {
                // Each assignment runs UpdateControl, including the two made by FixCaretPosition.
                base.Text = value;
                UpdateControl();
            }
        }

        public override string Placeholder
        {
            set
            {
                base.Placeholder = value;
                UpdatePlaceholder();
                // The floating title's text is the placeholder string, so the placeholder and
                // title always match.
                if(_titleLabel != null)
                    _titleLabel.Text = value;
                UpdateTitleLabel();
            }
        }

        public string SelectedTitle
        {
            set
            {
                _selectedTitle = value;
                UpdateControl();
            }
        }

        public string Title
        {
            set
            {
                _title = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Selection changes are the only path here that animates the title fade.
        /// </summary>
        public override bool Selected
        {
            set
            {
                base.Selected = value;
                UpdateControl(true);
            }
        }

        public override bool Enabled
        {
            set
            {
                base.Enabled = value;
                // UpdateControl reapplies every colour so the disabled colour, which has top
                // priority, shows at once.
                UpdateControl();
            }
        }

        #endregion

        #region Computed Properties

        /// <summary>
        /// True while the keyboard is editing this field or while Selected has been set; it picks
        /// the selected line and title colours.
        /// </summary>
        private bool IsEditingOrIsSelected => IsEditing || Selected;
        /// <summary>
        /// The title counts as visible when it has been forced visible or when the plain or
        /// attributed text is non-empty.
        /// </summary>
        private bool IsTitleVisible => _titleVisible || (Text != null && Text.Length > 0) || (AttributedText != null && AttributedText.Length > 0);
        /// <summary>
        /// An explicit false and a never-set null both hide the error.
        /// </summary>
        private bool IsErrorVisible => _hasErrorMessage == true;

        #endregion

        #region LifeCycle
        /// <summary>
        /// An info message hides the floating title, so only the message line shows.
        /// </summary>
        public override void MovedToSuperview()
        {
            UpdateLineView();
            base.MovedToSuperview();
            switch(_isInfoMessage)
            {
                case true:
                    _titleLabel.Hidden = true;
                    break;
            }
            // Applies the password button's visibility and image now that the field has a
            // superview; this also runs FixCaretPosition.
            UpdateRevealPassword();
        }

        /// <summary>
        /// Shows or hides the floating title on request, optionally animated, with
        /// animationCompletion passed on to UpdateTitleVisibility.
        /// </summary>
        public void SetTitleVisible(bool titleVisible, bool animated = false, Action animationCompletion = null)
        {
            // Compares against the computed visibility, so asking to hide a field that has text is
            // a no-op and the flag is left unchanged.
            if(IsTitleVisible == titleVisible)
            {
                return;
            }

            // With text "12", a request to hide clears the flag, but UpdateTitleVisibility still
            // finds the title visible from the text, so it stays at alpha 1. The early return
            // above fires only when the computed state already matches, such as hiding an empty
            // field whose flag is false.
            _titleVisible = titleVisible;
            UpdateTitleVisibility(animated, animationCompletion);
        }

        /// <summary>
        /// The vertical layout, from top to bottom, is title, text, line and error. For example,
        /// with a height of 56, a title of 15, a line of 0.5 and an error of 14, the line sits at y
        /// = 15 + 26.5 = 41.5.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Takes the current line height from its frame, which the LineHeight setter controls.
            var lineViewHeight = _lineView.Frame.Height;
            var titleHeight = TitleHeight();
            var errorHeight = ErrorHeight();
            // The text area starts below the title and ends above the line and error rows.
            CoreGraphics.CGRect rect = new CoreGraphics.CGRect(
                CGPointZero.X,
                titleHeight,
                Bounds.Size.Width,
                Bounds.Size.Height - titleHeight - lineViewHeight - errorHeight);
            // The line sits on the text area's bottom edge and spans the full width.
            _lineView.Frame = new CoreGraphics.CGRect(
                CGPointZero.X,
                rect.GetMaxY(),
                Bounds.Size.Width,
                lineViewHeight);
            // The labels are refreshed after the line frame is recomputed so that their frames
            // follow the new bounds.
            UpdateTitleLabel();
            UpdateErrorLabel();
            UpdateLineView();
        }
        #endregion

        #region Button Actions

        /// <summary>
        /// The fixed 56 point height constraint is active only while the field is in a window and
        /// is switched off when the field is removed.
        /// </summary>
        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // The constant is set again on every move, before the constraint is switched on or
            // off.
            _heightConstraint.Constant = 56;
            if(window != null)
            {
                _heightConstraint.Active = true;
                return;
            }
            _heightConstraint.Active = false;
        }

        #endregion

        #region Private Methods

        private void InitFloatingLabelTextField()
        {
            // Fonts and colours are assigned before the labels are created, because
            // CreateTitleLabel and CreateErrorLabel read _titleFont, _errorFont and _errorColor.
            _titleFont = TextStyle.CaptionBold.GetFont();
            _errorFont = TextStyle.CaptionRegular.GetFont();
            Font = TextStyle.SubcaptionRegular.GetFont();
            _titleColor = ViewColorSettings.HighlightText;
            _lineColor = ViewColorSettings.LowlightText;
            // _hasErrorMessage is still null here, so only the disabled or normal branch of
            // UpdateTextColor can apply.
            UpdateTextColor();
            // The error colours are fixed RGB values rather than theme settings, so they do not
            // follow dark mode.
            _errorColor = new UIColor(red: 215.0f / 255.0f, green: 58.0f / 255.0f, blue: 73.0f / 255.0f, alpha: 1.0f);
            _lineErrorColor = new UIColor(red: 225.0f / 255.0f, green: 44.0f / 255.0f, blue: 44.0f / 255.0f, alpha: 1.0f);
            _textErrorColor = new UIColor(red: 225.0f / 255.0f, green: 44.0f / 255.0f, blue: 44.0f / 255.0f, alpha: 1.0f);
            _titleErrorColor = new UIColor(red: 225.0f / 255.0f, green: 44.0f / 255.0f, blue: 44.0f / 255.0f, alpha: 1.0f);
            _selectedTitleColor = new UIColor(red: 9.0f / 255.0f, green: 105.0f / 255.0f, blue: 219.0f / 255.0f, alpha: 1.0f);
            _selectedLineColor = ViewColorSettings.HighlightText;
            // The line view must exist before the next statement, because the LineHeight setter
            // reads its frame.
            CreateTitleLabel();
            CreateErrorLabel();
            CreateLineView();
            // The SelectedLineHeight setter applies only while the field is editing or selected,
            // which is false at this point, so in practice only LineHeight is set to 0.5.
            LineHeight = SelectedLineHeight = 0.5f;
            CreateRevealPasswordButton();
            BorderStyle = UITextBorderStyle.None;
            // Runs after CreateRevealPasswordButton, so the eye image is tinted with this colour
            // as well as the system clear button.
            ClearButtonColor = ViewColorSettings.IconButton;
            // Assigned to the field directly, so UpdateRevealPasswordButtonColor does not run at
            // this point.
            _revealPasswordButtonColor = ViewColorSettings.IconButton;
            // add observers
            EditingChanged += OnEditingChanged;
            SetNeedsLayout();
            // It starts at zero height, so the field stays collapsed until WillMoveToWindow sets
            // the constant.
            _heightConstraint = this.HeightAnchor.ConstraintEqualTo(0);
            _heightConstraint.Active = true;
        }

        private void OnEditingChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void UpdateTextAlignment()
        {
            // The field's own alignment is always set; the two labels only when they exist.
            TextAlignment = _layoutDirectionForText;
            if(_titleLabel != null)
                _titleLabel.TextAlignment = _layoutDirectionForTitle;
            if(_errorLabel != null)
                _errorLabel.TextAlignment = _layoutDirectionForError;
        }

        private void UpdatePlaceholder()
        {
            if(_placeholderFont != null && _placeholderColor != null && Placeholder != null)
                AttributedPlaceholder = new NSAttributedString(Placeholder, font: _placeholderFont, foregroundColor: _placeholderColor);
        }

        private void CreateTitleLabel()
        {
            // Created with an empty frame and alpha 0; UpdateTitleVisibility later sets its frame
            // from CGRectForTitleLabel and fades it in.
            _titleLabel = new UILabel(CoreGraphics.CGRect.Empty);
            _titleLabel.Font = _titleFont;
            _titleLabel.Alpha = 0.0f;
            _titleLabel.Lines = 1;
            _titleLabel.LineBreakMode = UILineBreakMode.TailTruncation;
            AddSubview(_titleLabel);
        }

        private void CreateRevealPasswordButton()
        {
            _revealPasswordButton = new UIButton(CoreGraphics.CGRect.Empty);
            // The default eye icon at size 26; RevealPasswordImage can replace it.
            _revealPasswordImage = IonIconsHelper.GetFilledEyeWithDotIcon(26, ViewColorSettings.IconButton, ViewColorSettings.IconButton);
            _revealPasswordButton.SetImage(_revealPasswordImage, UIControlState.Normal);
            _revealPasswordButton.TouchUpInside += RevealPasswordButtonOnTouchUpInside;
            AddSubview(_revealPasswordButton);
        }

        private void RevealPasswordButtonOnTouchUpInside(object sender, EventArgs e)
        {
            // The button toggles secure entry only for password fields; a field that is not a
            // password is always forced to plain text.
            if(!SecureTextEntry && _isPassword)
            {
                SecureTextEntry = true;
            }
            else
            {
                SecureTextEntry = false;
            }
            // Toggling secure entry can leave the caret out of place, so the text is rewritten to
            // move it.
            FixCaretPosition();
        }

        private void CreateErrorLabel()
        {
            _errorLabel = new UILabel(CoreGraphics.CGRect.Empty);
            _errorLabel.Font = _errorFont;
            _errorLabel.TextColor = _errorColor;
            _errorLabel.TextAlignment = _layoutDirectionForError;
            // Zero lines lets the error wrap onto as many lines as it needs.
            _errorLabel.Lines = 0;
            _errorLabel.LineBreakMode = UILineBreakMode.WordWrap;
            AddSubview(_errorLabel);
        }

        private void CreateLineView()
        {
            // The guard means a second call never adds a duplicate line view.
            if(_lineView == null)
            {
                _lineView = new UIView();
                _lineView.UserInteractionEnabled = false;
                AddSubview(_lineView);
            }
        }

        private void ConfigureDefaultLineHeight()
        {
            // Two physical pixels. For example, at a screen scale of 3 this gives 2 × (1/3) ≈ 0.67
            // points.
            nfloat onePixel = 1.0f / UIScreen.MainScreen.Scale;
            LineHeight = 2.0f * onePixel;
        }

        /// <summary>
        /// UpdateTitleLabel runs the visibility update without animation, then the last call
        /// applies the animated flag it was given.
        /// </summary>
        private void UpdateControl(bool animated = false)
        {
            UpdateLineView();
            UpdateColors();
            UpdateTitleLabel();
            UpdateTitleVisibility(animated);
        }

        private void UpdateRevealPassword()
        {
            // The button is hidden unless IsPassword is true; the image is set again so that a new
            // RevealPasswordImage appears.
            _revealPasswordButton.Hidden = !_isPassword;
            _revealPasswordButton.SetImage(_revealPasswordImage, UIControlState.Normal);
            SetNeedsLayout();
            FixCaretPosition();
        }

        /// <summary>
        /// Only the width follows the bounds; x, y and height are kept. For example, with bounds
        /// 320 wide and a 0.5 line at y 41.5, the frame becomes (x, 41.5, 320, 0.5).
        /// </summary>
        private void UpdateLineView()
        {
            if(_lineView == null)
                return;
            UpdateLineColor();
            nfloat height = _lineView.Frame.Height;
            CoreGraphics.CGRect rect = new CoreGraphics.CGRect(
                _lineView.Frame.X,
                _lineView.Frame.Y,
                Bounds.Size.Width,
                height);
            _lineView.Frame = rect;
            SetNeedsLayout();
            SetNeedsDisplay();
        }

        private void UpdateColors()
        {
            UpdateLineColor();
            UpdateTitleColor();
            UpdateTextColor();
            UpdateErrorColor();
            UpdateClearButtonColor();
            UpdateRevealPasswordButtonColor();
        }

        /// <summary>
        /// Priority is disabled, error, editing or selected, then normal; a disabled field with an
        /// error therefore shows the disabled colour.
        /// </summary>
        private void UpdateLineColor()
        {
            if(!Enabled)
            {
                _lineView.BackgroundColor = _disabledColor;
            }
            else if(_hasErrorMessage == true)
            {
                _lineView.BackgroundColor = _lineErrorColor;
            }
            else if(IsEditingOrIsSelected)
            {
                _lineView.BackgroundColor = _selectedLineColor;
            }
            else
            {
                _lineView.BackgroundColor = _lineColor;
            }
        }

        /// <summary>
        /// The same priority as the line colour, applied to the floating title.
        /// </summary>
        private void UpdateTitleColor()
        {
            if(!Enabled)
            {
                _titleLabel.TextColor = _disabledColor;
            }
            else if(_hasErrorMessage == true)
            {
                _titleLabel.TextColor = _titleErrorColor;
            }
            else if(IsEditingOrIsSelected)
            {
                _titleLabel.TextColor = _selectedTitleColor;
            }
            else
            {
                _titleLabel.TextColor = _titleColor;
            }
        }

        private void UpdateErrorColor()
        {
            _errorLabel.TextColor = _errorColor;
        }

        /// <summary>
        /// Turns each button image into a template image so that TintColor colours it.
        /// </summary>
        private void UpdateClearButtonColor()
        {
            // Tints every UIButton subview that has an image, which covers both the system clear
            // button and the reveal-password button.
            foreach(UIView clearButton in Subviews)
            {
                if(!(clearButton is UIButton))
                    continue;
                var button = (UIButton)clearButton;
                var image = button.ImageForState(UIControlState.Normal);
                if(image != null)
                {
                    var tintedImage = image.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
                    button.SetImage(tintedImage, UIControlState.Normal);
                    button.TintColor = _clearButtonColor;
                }
            }
        }

        private void UpdateRevealPasswordButtonColor()
        {
            if(_revealPasswordImage != null)
            {
                var tintedImage = _revealPasswordImage.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
                _revealPasswordButton.SetImage(tintedImage, UIControlState.Normal);
                _revealPasswordButton.TintColor = _revealPasswordButtonColor;
            }
        }

        /// <summary>
        /// Unlike the line and title, the text has no editing or selected colour and returns to the
        /// cached colour.
        /// </summary>
        private void UpdateTextColor()
        {
            if(!Enabled)
            {
                base.TextColor = _disabledColor;
            }
            else if(_hasErrorMessage == true)
            {
                base.TextColor = _textErrorColor;
            }
            else
            {
                base.TextColor = _cachedTextColor;
            }
        }

        private void UpdateTitleLabel(bool animated = false)
        {
            // Returns early when the title label was never created.
            if(_titleLabel == null)
                return;
            UpdateTitleVisibility(animated);
        }

        private void UpdateErrorLabel(bool animated = false)
        {
            if(_errorLabel == null)
                return;
            // Width rounded down to whole points for PreferredMaxLayoutWidth; SizeToFit afterwards
            // lets the wrapped text set the final height.
            int errorLabelWidth = (int)RectForErrorLabel().Width;
            _errorLabel.Frame = RectForErrorLabel();
            // The text is assigned after the frame; SizeToFit below then fits the height to the
            // wrapped text.
            _errorLabel.Text = _errorMessage;
            _errorLabel.PreferredMaxLayoutWidth = errorLabelWidth;
            _errorLabel.SizeToFit();
            UpdateErrorVisibility(animated);
        }

        /// <summary>
        /// Sets the title's alpha and frame from IsTitleVisible, animated or at once, and runs the
        /// optional completion.
        /// </summary>
        private void UpdateTitleVisibility(bool animated = false, Action animationCompletion = null)
        {
            bool titleVisible = IsTitleVisible;
            float alpha = titleVisible ? 1.0f : 0.0f;
            if(animated)
            {
                UIViewAnimationOptions animationOptions = UIViewAnimationOptions.BeginFromCurrentState | UIViewAnimationOptions.CurveEaseOut;
                // A fade-in takes 0.2 s and a fade-out 0.3 s; BeginFromCurrentState lets a new
                // change start from wherever a running fade has reached.
                double duration = titleVisible ? TitleFadeInDuration : TitleFadeOutDuration;
                UIView.AnimateNotify(duration, 0.0, animationOptions, () =>
                {
                    _titleLabel.Alpha = alpha;
                    _titleLabel.Frame = CGRectForTitleLabel();
                }, finished => animationCompletion?.Invoke());
            }
            else
            {
                _titleLabel.Alpha = alpha;
                _titleLabel.Frame = CGRectForTitleLabel();
            }
            // Without animation the completion runs at once; with animation it runs when the
            // animation finishes.
            if(animationCompletion != null && !animated)
                animationCompletion();
        }

        /// <summary>
        /// Same pattern as the title, but it changes only the error label's alpha; the frame comes
        /// from UpdateErrorLabel.
        /// </summary>
        private void UpdateErrorVisibility(bool animated = false, Action animationCompletion = null)
        {
            bool errorVisible = IsErrorVisible;
            float alpha = errorVisible ? 1.0f : 0.0f;
            if(animated)
            {
                UIViewAnimationOptions animationOptions = UIViewAnimationOptions.BeginFromCurrentState | UIViewAnimationOptions.CurveEaseOut;
                // Reuses the title fade durations: 0.2 s to show the error and 0.3 s to hide it.
                double duration = errorVisible ? TitleFadeInDuration : TitleFadeOutDuration;
                UIView.Animate(duration, 0.0, animationOptions,
                    () =>
                    {
                        _errorLabel.Alpha = alpha;
                    },
                    () => animationCompletion?.Invoke());
            }
            else
            {
                _errorLabel.Alpha = alpha;
            }
            if(animationCompletion != null && !animated)
                animationCompletion();
        }

        /// <summary>
        /// Setting the text twice, first with an extra character and then back, makes the caret
        /// move after a secure-entry toggle. Each assignment also runs UpdateControl.
        /// </summary>
        private void FixCaretPosition()
        {
            var currentText = Text;
            Text = $"{currentText}1";
            Text = currentText;
        }

        #endregion


    }
}
