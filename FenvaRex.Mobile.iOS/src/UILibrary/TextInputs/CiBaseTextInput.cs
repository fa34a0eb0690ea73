/*
 * Supplies the shared look and behaviour of a themed single-line text field. Every visual value is
 * read from a TextInputScheme that the theme repository returns for the current input state and
 * style, so changing either one and reapplying the style is how the field restyles. All four
 * constructors run Initialize, which creates the underline and the field delegate before any
 * colouring. Focus changes move the state between PrimaryFocus and Default. Setting an error saves
 * the current state and restores it when the error is cleared. Error and hint text go either into
 * the placeholder or to an attached message presenter, depending on the scheme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using FenvaRex.Mobile.Core.Enums.UILibrary.Accessibility;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.TextInput;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.UILibrary.Accessibility;
using FenvaRex.Shared.Engage.Client.Definitions.Constants;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Commands;
using UIKit;
using Unit = System.Reactive.Unit;
using Color = System.Drawing.Color;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    [Register("CiBaseTextInput")]
    [DesignTimeVisible(true)]
    public partial class CiBaseTextInput : UITextField, ICiViewBase, ISpotlightPOHolder
    {
        /// <summary>
        /// Created in Initialize. SetMessagePresenter and IsReadOnly write through it, so both need
        /// Initialize to have run.
        /// </summary>
        protected CiTextInputDelegateBase CiBaseTextInputDelegate;
        protected UIView UnderlineView;
        protected UILabel TitleLabel;
        private TextInputStyle _textInputStyle;
        protected TextInputState _textInputState;
        /// <summary>
        /// State captured when a non-null error is set and put back when the error is set to null.
        /// </summary>
        private TextInputState _stateBeforeError;
        /// <summary>
        /// May stay null, and every call through it uses the null-conditional operator. With no
        /// presenter and a scheme that does not use the placeholder for messages, errors and hints
        /// are not displayed.
        /// </summary>
        private IMessagePresenter _messagePresenter;
        protected string _error;
        protected string _hint;
        protected UITextAlignment _layoutDirectionForText;
        protected UITextAlignment _layoutDirectionForTitle;
        private ISpotlightPO _spotlightPO;
        private int _maxLength;

        public CiBaseTextInput()
        {
            Initialize();
        }

        public CiBaseTextInput(CGRect frame) : base(frame)
        {
            Initialize();
        }

        public CiBaseTextInput(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        public CiBaseTextInput(IntPtr handler) : base(handler)
        {
            Initialize();
        }

        /// <summary>
        /// Resolved from the MvvmCross container on every access rather than kept in a field.
        /// </summary>
        public IThemeRepository ThemeRepository => Mvx.IoCProvider.Resolve<IThemeRepository>();

        public ISpotlightPO SpotlightPO
        {
            set => _spotlightPO = value;
        }

        /// <summary>
        /// Setting the state reapplies the whole style, so any state change updates colours,
        /// underline alpha and size in one pass.
        /// </summary>
        public TextInputState TextInputState
        {
            set
            {
                _textInputState = value;
                ApplyStyle();
            }
        }
        
        /// <summary>
        /// The style is stored first because CurrentScheme is looked up from it. The underline
        /// alpha is then set and the layout invalidated before the full style pass.
        /// </summary>
        public TextInputStyle TextInputStyle
        {
            set
            {
                _textInputStyle = value;
                UpdateStyle();
                SetStyleAccordingToState();
                InvalidateIntrinsicContentSize();
                ApplyStyle();
            }
        }

        public UITextAlignment LayoutDirectionForText
        {
            set => _layoutDirectionForText = value;
        }

        public UITextAlignment LayoutDirectionForTitle
        {
            set => _layoutDirectionForTitle = value;
        }

        public int MaxLength
        {
            set
            {
                _maxLength = value;
            }
        }

        public override string Placeholder
        {
            set
            {
                base.Placeholder = value;
                // Rebuilt on each assignment so the placeholder picks up the current scheme's
                // placeholder attributes. SetColors rebuilds it the same way on every state
                // change.
                AttributedPlaceholder = CurrentScheme.PlaceholderAttributes.GetText(value);
            }
        }

        public string Title
        {
            set
            {
                // The title label is made on first use. A field that is never given a title has no
                // title label, and LayoutSubviews and SetColors skip it.
                if (TitleLabel == null)
                    CreateTitleLabel();
                TitleLabel.Text = value;
                TitleLabel.SizeToFit();
            }
        }

        public string Error
        {
            set
            {
                if (UnderlineView == null)
                    CreateUnderline();
                // The underline counts as coloured when a show/hide button exists or the left view
                // is exactly a UIButton. The GetType comparison does not match UIButton
                // subclasses.
                var coloredUnderline = ShowHideButton != null || LeftView?.GetType() == typeof(UIButton);
                if (value == null)
                {
                    // Clearing when no error is recorded returns at once, so repeated null
                    // assignments leave the state alone.
                    if (_error == null || !_error.HasItems())
                        return;

                    _error = value;
                    if (CurrentScheme.IsPlaceholderForMessages)
                    {
                        UpdatePlaceholderText();
                        LayoutIfNeeded();
                    }
                    else
                        _messagePresenter?.FailValidationWith(value, ErrorStyle, Rotation, ErrorHasMessage, HintHasMessage, ErrorSameSideAsHint, coloredUnderline: coloredUnderline);

                    // Goes through the TextInputState setter, so restoring the earlier state also
                    // reapplies the full style.
                    TextInputState = _stateBeforeError;
                    return;
                }

                _error = value;
                // Recorded before ApplyErrorStyle runs. A second error set while one is showing
                // records the state current at that moment.
                _stateBeforeError = _textInputState;

                ApplyErrorStyle();
                // While an error is stored, SetColors does not reset the underline to the scheme's
                // normal underline colour.
                SetColors();
                if (CurrentScheme.IsPlaceholderForMessages)
                    UpdatePlaceholderText();
                else
                    _messagePresenter?.FailValidationWith(value, ErrorStyle, Rotation, ErrorHasMessage, HintHasMessage, ErrorSameSideAsHint, coloredUnderline: coloredUnderline);
            }
        }

        public string Hint
        {
            set
            {
                _hint = value;
                // With placeholder-style messages the hint goes into the placeholder and the
                // presenter is not told.
                if (CurrentScheme.IsPlaceholderForMessages)
                {
                    UpdatePlaceholderText();
                    LayoutIfNeeded();
                    return;
                }

                _messagePresenter?.ShowHint(value);
            }
        }

        public override bool Enabled
        {
            set
            {
                base.Enabled = value;
            }
        }

        public bool IsReadOnly
        {
            set
            {
                CiBaseTextInputDelegate.IsReadOnly = value;
            }
        }

        public IMvxCommand ClickCommand { get; set; }

        protected TextInputColorScheme CurrentColorScheme
        {
            get
            {
                // The stored state is mapped through ConvertToTextInputState before indexing. A
                // mapped state with no entry in the scheme's dictionary makes the indexer throw
                // KeyNotFoundException.
                var currentTextInputState = ConvertToTextInputState(_textInputState);
                return ColorScheme[currentTextInputState];
            }
        }

        /// <summary>
        /// Fetched anew on every access, so it matches the current state and style. Writes such as
        /// FlexPadding go to the object the repository returns at that moment.
        /// </summary>
        protected TextInputScheme CurrentScheme => ThemeRepository.GetTextInputSchemeForState(_textInputState, _textInputStyle);

        private Dictionary<TextInputState, TextInputColorScheme> ColorScheme => CurrentScheme.ColorScheme;

        /// <summary>
        ///  In order to respect the behavior resulting from Obj-c bridging to C#, base must always be called. 
        ///  As long as it is called everything will work as expected.
        /// </summary>
        public override bool BecomeFirstResponder()
        {
            // FlexPadding is zeroed on the scheme for the state the field has before it takes
            // focus.
            CurrentScheme.FlexPadding = 0;
            bool result;
            if (CurrentScheme.BackgroundColor.ColorSetStructure.PrimaryColor == Color.Transparent.ToCiColorV2())
            {
                // Base is called before the state switch, and PrimaryFocus is applied even when
                // base returns false.
                result = base.BecomeFirstResponder();
                TextInputState = TextInputState.PrimaryFocus;
                return result;
            }

            result = base.BecomeFirstResponder();
            TextInputState = TextInputState.PrimaryFocus;
            return result;
        }
        
        /// <summary>
        ///  In order to respect the behavior resulting from Obj-c bridging to C#, base must always be called. 
        ///  As long as it is called everything will work as expected.
        /// </summary>
        public override bool CanPerform(ObjCRuntime.Selector action, NSObject withSender)
        {
            // Actions reach base only when the selector name starts with "_s", or both starts with
            // "com.apple.menukit" and ends with ":". Everything else is reported as not
            // performable. For example, "copy:" ends with ":" but lacks the prefix, so it returns
            // false.
            if ((!action.Name.EndsWith(":") || !action.Name.StartsWith("com.apple.menukit")) && !action.Name.StartsWith("_s")) return false;
            
            return base.CanPerform(action, withSender);
        }

        /// <summary>
        /// Call base in order to ensure keyboard behavior is in place
        /// </summary>
        public override bool EndEditing(bool force)
        {
            // As in BecomeFirstResponder, padding is zeroed and base runs first. The Default state
            // is set whatever base returns.
            CurrentScheme.FlexPadding = 0;
            var result = base.EndEditing(force);
            TextInputState = TextInputState.Default;
            return result;
        }

        public virtual void SetColors()
        {
            // Rebuilt from the current Placeholder text so its attributes follow the scheme of the
            // current state.
            AttributedPlaceholder = CurrentScheme.PlaceholderAttributes.GetText(Placeholder);

            TextColor = CurrentScheme.TextColor.ToNativeColor();
            BackgroundColor = CurrentScheme.BackgroundColor.ToNativeColor();
            // The tint, which colours the caret, uses the text colour.
            TintColor = CurrentScheme.TextColor.ToNativeColor();

            // Requires UnderlineView to exist; Initialize creates it before its first SetColors
            // call.
            if (_error == null || string.IsNullOrWhiteSpace(_error))
            {
                // Unset colour if no error asscoiated with this
                UnderlineView.BackgroundColor = CurrentScheme.UnderlineColor.ToNativeColor();
            }

            if (TitleLabel != null)
                TitleLabel.TextColor = CurrentScheme.PlaceholderAttributes.GetColor();
        }

        public virtual void ApplyStyle(bool animate = false)
        {
            ApplyStyleWithAnimation();
        }

        /// <summary>
        /// The same presenter is handed to the delegate, so the delegate and the setters here
        /// report to one presenter.
        /// </summary>
        public virtual void SetMessagePresenter(IMessagePresenter presenter)
        {
            _messagePresenter = presenter;
            CiBaseTextInputDelegate.TextInput = presenter;
        }

        public override void LayoutSubviews()
        {
            // A field with neither title nor underline skips this custom layout entirely,
            // including the colour refresh below.
            if (TitleLabel == null && UnderlineView == null) return;

            // The title frame has the full bounds size but starts TitlePadding points lower.
            var frame = new CGRect(Bounds.X,
                Bounds.Y + CurrentScheme.TitlePadding,
                Bounds.Width,
                Bounds.Height);
            if (TitleLabel != null)
                TitleLabel.Frame = frame;
            var fieldRect = TextRect(Bounds);
            // The underline is centred on the bottom edge. With a bounds height of 40 and an
            // UnderlineHeight of 2, it starts at y 39 and reaches 41.
            var underlineRect = new CGRect(Bounds.X, (Bounds.Y + Bounds.Height - CurrentScheme.UnderlineHeight / 2), Bounds.Width, CurrentScheme.UnderlineHeight);
            if (UnderlineView != null)
                UnderlineView.Frame = underlineRect;
            SetNeedsDisplay();

            // The accessibility scaling factor is copied into the scheme on each layout pass, just
            // before the colours are reapplied.
            CurrentScheme.TextScalingFactor = Mvx.IoCProvider.Resolve<IAccessibilityScaleBroadcaster>().ScalingFactor;
            SetColors(); 
            
            // For Natural or Right text alignment, the first subview is moved to the scheme's X
            // inset and Y offset and given the size TextRect computed for the bounds. Other
            // alignments leave it where UIKit placed it.
            if (_layoutDirectionForText == UITextAlignment.Natural && Subviews.Length >= 1)
            {
                var rect = new CGRect(CurrentScheme.XInsetPadding, CurrentScheme.YOffsetPadding, fieldRect.Width, fieldRect.Height);
                Subviews[0].Frame = rect;
            }
            else if (_layoutDirectionForText == UITextAlignment.Right && Subviews.Length >= 1)
            {
                var rect = new CGRect(CurrentScheme.XInsetPadding, CurrentScheme.YOffsetPadding, fieldRect.Width, fieldRect.Height);
                Subviews[0].Frame = rect;
            }
        }

        protected virtual void ApplyStyleWithAnimation()
        {
            // Runs resize, alignment, colours and underline alpha in this order, then invalidates
            // intrinsic size. Subclasses override this method or UpdateTextAlignment to add steps.
            AdjustPlaceholderSize();
            UpdateTextAlignment();
            SetColors();
            SetStyleAccordingToState();
            InvalidateIntrinsicContentSize();
        }

        protected virtual void Initialize()
        {
            // The underline must exist before SetColors, which writes its colour. The delegate is
            // created here before SetMessagePresenter or IsReadOnly can write to it.
            BorderStyle = UITextBorderStyle.None;
            AutocorrectionType = UITextAutocorrectionType.No;
            Font = CurrentScheme.Font;
            CreateUnderline();
            CiBaseTextInputDelegate = new CiTextInputDelegate(null);

            SetPlaceholderProperties();
            SetColors();
            ApplyUITextInputTraits();
            ApplyStyle();
        }

        protected virtual void SetAccessibilityIdentifiers()
        {
            // Uses the native handle's string form, so the identifier differs between live
            // instances.
            UnderlineView.AccessibilityIdentifier = Handle.ToString();
        }

        /// <summary>
        /// Empty hook called from ApplyStyleWithAnimation for subclasses to fill.
        /// </summary>
        protected virtual void UpdateTextAlignment()
        {

        }

        private void SetPlaceholderProperties()
        {
            // Attributes are set before the placeholder text and paddings.
            SetPlaceholderAttributes();
            SetPlaceholderText();
            SetPlaceholderPaddings();
        }

        protected void CreateTitleLabel()
        {
            TitleLabel = new UILabel
            {
                AdjustsFontForContentSizeCategory = true,
                TextColor = CurrentScheme.PlaceholderAttributes.GetColor()
            };

            AddSubview(TitleLabel);
        }

        private void CreateUnderline()
        {
            // Starts fully transparent. SetStyleAccordingToState gives it the scheme's underline
            // alpha during the first style pass.
            UnderlineView = new UIView
            {
                BackgroundColor = CurrentScheme.UnderlineColor.ToNativeColor(),
                UserInteractionEnabled = false,
                Alpha = 0.0f
            };

            AddSubview(UnderlineView);
        }

        private void SetStyleAccordingToState(bool animate = false)
        {
            if (!animate)
            {
                // Sets the underline alpha from the scheme for the current state.
                UnderlineView.Alpha = (nfloat)CurrentScheme.UnderlineAlpha;
                return;
            }

            UnderlineView.Alpha = CurrentScheme.UnderlineAlpha;
        }

        private void AdjustPlaceholderSize()
        {
            // Queued on the main thread, so the resize happens after the current call returns
            // rather than inside it.
            BeginInvokeOnMainThread(() =>
            {
                var height = CurrentScheme.Font.LineHeight;

                // The frame height is fixed at 40 points whatever the font's line height.
                Frame = new CGRect(Frame.X, Frame.Y, Frame.Width, 40);
                // The title font is 75 percent of the text font's line height, so a line height of
                // 20 gives a 15-point title.
                if (TitleLabel != null)
                    TitleLabel.Font = CurrentScheme.PlaceholderAttributes.GetFont().WithSize(75f * height / 100f);
            });
        }

        private  void SetButtonImageProperties(UIImage image)
        {
            // Each button gets the image tinted with the current colour scheme's front icon colour
            // and is sized to it. The left view is handled only when its type is exactly UIButton.
            if (ShowHideButton != null && image != null)
            {
                ShowHideButton.SetImage(image.ImageWithTintColor(CurrentColorScheme.FrontIconColor.ToNativeColor()), UIControlState.Normal);
                ShowHideButton.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                ShowHideButton.SizeToFit();
            }

            if (LeftView?.GetType() == typeof(UIButton))
            {
                (LeftView as UIButton)?.SetImage(image.ImageWithTintColor(CurrentColorScheme.FrontIconColor.ToNativeColor()), UIControlState.Normal);
                (LeftView as UIButton).ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Fill;
                (LeftView as UIButton).ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                (LeftView as UIButton)?.SizeToFit();
            }

            UpdateUnderline();
        }

        private void DoneEdittingOnReturnKeyPressed(NSNotification notification)
        {
            // Any return key other than Done leaves focus unchanged. Resigning is queued on the
            // main thread.
            if (ReturnKeyType != UIReturnKeyType.Done) return;
            BeginInvokeOnMainThread(() => ResignFirstResponder());
        }
    }
}
