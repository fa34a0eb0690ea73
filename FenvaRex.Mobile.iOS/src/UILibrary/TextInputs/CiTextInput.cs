/*
 * Implements a text input that shows a title, an underline, and an error and a hint message placed
 * above or below the field. The message labels are created only when the first non-null message of
 * their kind arrives, and their text is set on the main thread. A message reaches its label only
 * while the onscreen keyboard is visible or the messages-enabled flag is set; otherwise null is
 * passed, which hides the label. ApplyStyle pushes the stored messages through that gate before
 * restyling and refreshing visibility. LayoutSubviews then stacks the labels under the text rect
 * using scheme paddings and heights taken from the control's bounds.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Schemes.TextInput;
using FenvaRex.Mobile.iOS.Enums;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.UILibrary.Accessibility;
using FenvaRex.Mobile.Libs.Miscellaneous.Localization;
using FenvaRex.Mobile.Shared.Abstractions.DependencyManager;
using FenvaRex.Mobile.Shared.Infrastructure.Infrastructure;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.WeakSubscription;
using UIKit;
using MvvmCross.ViewModels;
using SOLRIRO.FenvaRex.Common.TextConverters;
using Math = System.Math;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    [Register("CiTextInput")]
    [DesignTimeVisible(true)]
    public partial class CiTextInput : CiBaseTextInput, IMessagePresenter
    {
        public const float DefaultErrorToHintRatio = 0.5f;
        public const int Multiline = 0;
        /// <summary>
        /// Both message labels stay null until CreateErrorLabel or CreateHintLabel runs, so every
        /// member that touches them checks for null first.
        /// </summary>
        protected UILabel ErrorLabel;
        protected UILabel HintLabel;
        /// <summary>
        /// Both placements default to Below in Initialize; LayoutSubviews treats Above as one case
        /// and every other value as the other.
        /// </summary>
        private Placement _errorPlacement;
        private Placement _hintPlacement;
        private IMvxAsyncCommand _onErrorLabelTappedCommand;
        private bool _messagesEnabled;
        private bool _isActionMenuBarAvailable;
        private float _errorToHintRatio;
        public CiTextInput(CGRect frame) : base(frame)
        {
        }

        public CiTextInput(NSCoder coder) : base(coder)
        {
        }

        public CiTextInput(IntPtr handler) : base(handler)
        {
        }

        public IMvxAsyncCommand OnErrorLabelTappedCommand
        {
            set
            {
                // The command is stored only if the error label already exists; a tap recognizer
                // is added each time a non-null command is set.
                if (ErrorLabel != null)
                {
                    _onErrorLabelTappedCommand = value;

                    if (_onErrorLabelTappedCommand != null)
                    {
                        ErrorLabel.UserInteractionEnabled = true;
                        ErrorLabel.AddGestureRecognizer(new UITapGestureRecognizer(() =>
                        {
                            _onErrorLabelTappedCommand.ExecuteAsync();
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Forcing a layout pass right away moves the labels to their new offsets before the setter
        /// returns.
        /// </summary>
        public Placement ErrorPlacement
        {
            set
            {
                _errorPlacement = value;
                SetNeedsLayout();
                LayoutIfNeeded();
            }
        }

        public Placement HintPlacement
        {
            set
            {
                _hintPlacement = value;
                SetNeedsLayout();
                LayoutIfNeeded();
            }
        }

        public bool IsActionMenuBarAvailable
        {
            set => _isActionMenuBarAvailable = value;
        }

        public float ErrorToHintRatio
        {
            set => _errorToHintRatio = value;
        }

        /// <summary>
        /// The hint text is checked first; error text counts only when the hint text is null.
        /// </summary>
        public bool HasMessage => (HintLabel != null || ErrorLabel != null) && !string.IsNullOrWhiteSpace(HintLabel?.Text ?? ErrorLabel?.Text);

        /// <summary>
        /// Reads visibility, not text, so a label that holds text but was hidden by the message
        /// gate reports no message.
        /// </summary>
        public bool HintHasMessage => HintLabel != null && HintLabel.Hidden == false;

        public bool ErrorHasMessage => ErrorLabel != null && ErrorLabel.Hidden == false;

        /// <summary>
        /// True only when both labels already exist, so it stays false before both kinds of message
        /// have been shown.
        /// </summary>
        public bool SameSideMessages => ErrorSameSideAsHint && ErrorLabel != null && HintLabel != null;

        /// <summary>
        /// SetMessagePresenter and DisableMessages also assign this handler, so whichever runs last
        /// wins.
        /// </summary>
        public void SetShouldChangeCharactersHandler(UITextFieldChange shouldChangeCharactersHandler)
        {
            ShouldChangeCharactersHandler = shouldChangeCharactersHandler;
        }

        public override void SetColors()
        {
            base.SetColors();
            // The base colours are applied first, then both message labels take the text colour of
            // the scheme for the current input state.
            var textInputStyle = ConvertToTextInputColorScheme(_textInputState);

            if (ErrorLabel != null)
                ErrorLabel.TextColor = textInputStyle.TextColor.ToNativeColor();

            if (HintLabel != null)
                HintLabel.TextColor = textInputStyle.TextColor.ToNativeColor();

            // The message background colour is copied only when the scheme's
            // IsTransparentMessageBackground flag is true.
            if (ErrorLabel != null && CurrentScheme.IsTransparentMessageBackground) ErrorLabel.BackgroundColor = textInputStyle.BackgroundColor.ToNativeColor();
            if (HintLabel != null && CurrentScheme.IsTransparentMessageBackground) HintLabel.BackgroundColor = textInputStyle.BackgroundColor.ToNativeColor();

            // The show/hide button image is re-tinted with the front icon colour and refitted; a
            // button without an image gets a null image.
            var button = ShowHideButton;

            if (button != null)
            {
                UIImage image = button.CurrentImage;
                if (image != null)
                    image = image.ImageWithTintColor(CurrentColorScheme.FrontIconColor.ToNativeColor());

                button.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                button.SetImage(image, UIControlState.Normal);
                button.SizeToFit();
                button.ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Fill;
                button.ContentVerticalAlignment = UIControlContentVerticalAlignment.Fill;
            }

            // The exact type comparison means a subclass of UIButton takes the underline branch
            // instead of being re-tinted.
            if (LeftView?.GetType() == typeof(UIButton))
            {
                var button1 = LeftView as UIButton;

                UIImage image = button1.CurrentImage;
                if (image != null)
                    image = image.ImageWithTintColor(CurrentColorScheme.FrontIconColor.ToNativeColor());

                button1.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                button1.SetImage(image, UIControlState.Normal);
                button1.SizeToFit();
                button1.ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Fill;
                button1.ContentVerticalAlignment = UIControlContentVerticalAlignment.Fill;
            }
            else
            {
                // unset colour if not a button
                UnderlineView.BackgroundColor = CurrentScheme.UnderlineColor.ToNativeColor();
            }            
        }

        /// <summary>
        /// The stored messages go through the same gate as new ones. A non-null stored value equals
        /// itself and returns early, so in effect this call only hides labels when the gate yields
        /// null. Visibility and intrinsic size are refreshed after the animated restyle.
        /// </summary>
        public override void ApplyStyle(bool animate = false)
        {
            // Messages are passed on only while the keyboard is visible or messages are enabled;
            // otherwise null hides them.
            ShowErrorIfMessageEnabled((OnscreenKeyboard != null && OnscreenKeyboard.CurrentValue.Visible) || _messagesEnabled ? _error : null);
            ShowHintIfMessageEnabled((OnscreenKeyboard != null && OnscreenKeyboard.CurrentValue.Visible) || _messagesEnabled ? _hint : null);
            ApplyStyleWithAnimation();
            UpdateVisibleStates();
            InvalidateIntrinsicContentSize();
        }

        /// <summary>
        /// The target state is fixed before the message is shown; for example Error stays Error,
        /// and any other state becomes ErrorFocus. The state changes even when the gate hides the
        /// message.
        /// </summary>
        public void ShowError(string error)
        {
            // An error shown from any state other than error moves the field to error focus.
            var state = _textInputState == TextInputState.Error ? TextInputState.Error : TextInputState.ErrorFocus;
            ShowErrorIfMessageEnabled((OnscreenKeyboard != null && OnscreenKeyboard.CurrentValue.Visible) || _messagesEnabled ? error : null);
            TextInputState = state;
        }

        public void ShowHint(string hint)
        {
            ShowHintIfMessageEnabled((OnscreenKeyboard != null && OnscreenKeyboard.CurrentValue.Visible) || _messagesEnabled ? hint : null);
        }

        public override void LayoutSubviews()
        {
            // Without a title label and an underline the method returns early, so the message
            // labels are not repositioned either.
            if (TitleLabel == null && UnderlineView == null) return;
            // The title frame is shifted down by TitlePadding but keeps the full bounds height.
            var frame = new CGRect(Bounds.X,
                                    Bounds.Y + CurrentScheme.TitlePadding,
                                    Bounds.Width,
                                    Bounds.Height);
            
            switch (_layoutDirectionForTitle)
            {
                case UITextAlignment.Natural:
                    if (TitleLabel != null) TitleLabel.TextAlignment = UITextAlignment.Natural;
                    break;
                case UITextAlignment.Right:
                    if (TitleLabel != null) TitleLabel.TextAlignment = UITextAlignment.Right;
                    break;
                case UITextAlignment.Left:
                    if (TitleLabel != null) TitleLabel.TextAlignment = UITextAlignment.Left;
                    break;
                case UITextAlignment.Center:
                    if (TitleLabel != null) TitleLabel.TextAlignment = UITextAlignment.Center;
                    break;
                default:
                    if (TitleLabel != null) TitleLabel.TextAlignment = UITextAlignment.Left;
                    break;
            }
            
            switch (_layoutDirectionForText)
            {
                case UITextAlignment.Natural:
                    // Natural alignment depends on the current culture, so it is read again on
                    // every layout pass.
                    var currentFormatter = Mvx.IoCProvider.Resolve<ICultureFormatterService>();
                    var currentLanguage = currentFormatter.CurrentCulture;
                    if (currentLanguage == Cultures.KO || currentLanguage == Cultures.JaJP)
                    {
                        // For Korean and Japanese natural alignment, text is left-aligned while
                        // editing and right-aligned otherwise.
                        TextAlignment = FirstResponder ? UITextAlignment.Left : UITextAlignment.Right;
                    }
                    else
                    {
                        TextAlignment = UITextAlignment.Natural;
                    }
                    break;
                case UITextAlignment.Right:
                    // While the field is first responder, right-aligned text is edited
                    // left-aligned; the default case follows the same rule.
                    TextAlignment = FirstResponder ? UITextAlignment.Left : UITextAlignment.Right;
                    break;
                case UITextAlignment.Left:
                    TextAlignment = UITextAlignment.Left;
                    break;
                case UITextAlignment.Center:
                    // Centered text is shown centered only when the field has a tap recognizer and
                    // is not editing.
                    TextAlignment = TapGestureRecognizers.Length == 0 || FirstResponder ? UITextAlignment.Left : UITextAlignment.Center;
                    break;
                default:
                    TextAlignment = FirstResponder ? UITextAlignment.Left : UITextAlignment.Right;
                    break;
            }

            // Only the height of the text rect is used, as the base Y for both message labels.
            var fieldRect = TextRect(Bounds);
            // The title label and the underline are each laid out only when present.
            if (TitleLabel != null) TitleLabel.Frame = frame;
            // The underline is centred on the bottom edge; for example, height 40 and underline
            // height 2 put it at Y 39, reaching 41.
            var underlineRect = new CGRect(Bounds.X, (Bounds.Y + Bounds.Height - CurrentScheme.UnderlineHeight / 2), Bounds.Width, CurrentScheme.UnderlineHeight);
            if (UnderlineView != null) UnderlineView.Frame = underlineRect;

            // The height is calculated in a way that there is some padding between the messages and the field.
            var errorHeight = Bounds.Height * (1 - Core.Constants.Constants.CalculationHelpers.FontMultiplierComparedWithTextField) * UiLibraryConstants.CiTextInputConstants.ErrorMultiplierTextField;
            // The hint height uses the same base as the error height with its own multiplier; for
            // example, height 40, font multiplier 0.75 and error multiplier 0.5 give an error
            // height of 40 × 0.25 × 0.5 = 5.
            var hintHeight = Bounds.Height * (1 - Core.Constants.Constants.CalculationHelpers.FontMultiplierComparedWithTextField) * UiLibraryConstants.CiTextInputConstants.HintMultiplierTextField;
            // At zero this padding adds nothing to either offset.
            const int messagesPadding = 0;
            // Above placement uses half of the smaller message height plus the error padding, for
            // example 10 and 8 with padding 2 give 6.
            var ySameSide = (Math.Min(errorHeight, hintHeight) / 2) + CurrentScheme.ErrorPadding;
            // Below placement for the error clears the hint height, the hint padding and the
            // vertical padding; for example 10 + 4 + 2 = 16 below the text rect.
            var yDifferentSide = hintHeight + CurrentScheme.HintPadding;
            yDifferentSide += CurrentScheme.MessagesVerticalPadding;
            // Only Y and height are replaced; the label keeps the X and width it was created with.
            if (ErrorLabel != null)
                ErrorLabel.Frame = new CGRect(ErrorLabel.Frame.X,
                    fieldRect.Height + (_errorPlacement == Placement.Above
                        ? ySameSide + messagesPadding
                        : yDifferentSide + messagesPadding), ErrorLabel.Frame.Width, errorHeight);

            if (CurrentScheme.IsTransparentMessageBackground)  ErrorLabel?.SetNeedsDisplay();

            // The different-side offset is recomputed for the hint so it clears the error height
            // instead of its own.
            yDifferentSide = errorHeight + CurrentScheme.ErrorPadding;
            yDifferentSide += CurrentScheme.MessagesVerticalPadding;
            if (HintLabel != null)
                HintLabel.Frame = new CGRect(HintLabel.Frame.X,
                    fieldRect.Height + (_hintPlacement == Placement.Above
                        ? ySameSide + messagesPadding
                        : yDifferentSide + messagesPadding), HintLabel.Frame.Width, hintHeight);

            if (CurrentScheme.IsTransparentMessageBackground) HintLabel?.SetNeedsDisplay();

            SetNeedsDisplay();
        }

        /// <summary>
        /// Detaches the presenter and the character filter, so typing is no longer validated.
        /// </summary>
        public void DisableMessages()
        {
            CiBaseTextInputDelegate.TextInput = null;
            ShouldChangeCharactersHandler = null;
        }

        /// <summary>
        /// Use this method to set the message presenter only
        /// </summary>
        public override void SetMessagePresenter(IMessagePresenter presenter)
        {
            base.SetMessagePresenter(presenter);
            // The method group binds to the delegate instance that is current at this call.
            ShouldChangeCharactersHandler = CiBaseTextInputDelegate.ShouldChangeCharacters;
        }

        /// <summary>
        /// Placement and ratio defaults are set before base initialization, which already applies
        /// style and layout.
        /// </summary>
        protected override void Initialize()
        {
            _errorPlacement = Placement.Below;
            _hintPlacement = Placement.Below;
            // These defaults are set before base.Initialize so that any layout or alignment run
            // during base initialization reads them.
            _errorToHintRatio = DefaultErrorToHintRatio;

            base.Initialize();
            // The title label is created after base initialization.
            CreateTitleLabel();
        }

        protected override void SetAccessibilityIdentifiers()
        {
            base.SetAccessibilityIdentifiers();
            // TitleLabel is used without a null check, and its identifier copies the title text at
            // the time of this call.
            TitleLabel.AccessibilityIdentifier = TitleLabel.Text;
            if (HintLabel != null) HintLabel.AccessibilityIdentifier = _hint;
            if (ErrorLabel != null) ErrorLabel.AccessibilityIdentifier = _error;
        }

        protected override void UpdateTextAlignment()
        {
            // Each label's alignment follows its placement, mapped by
            // NativeObject.GetTextAlignment.
            SetTextAlignment(ErrorLabel, _errorPlacement);
            ErrorLabel?.SetNeedsDisplay();
            SetTextAlignment(HintLabel, _hintPlacement);
            HintLabel?.SetNeedsDisplay();
        }

        private void SetTextAlignment(UILabel label, Placement value)
        {
            if (label != null)
                label.TextAlignment = NativeObject.GetTextAlignment(value);
        }

        private void UpdateVisibleStates()
        {
            if (ErrorLabel != null)
            {
                // A label is hidden whenever its text is empty, whatever hide flags were set
                // before.
                ErrorLabel.Hidden = !ErrorLabel.Text.HasItems();
                ErrorLabel.SetNeedsDisplay();
            }

            if (HintLabel != null)
            {
                HintLabel.Hidden = !HintLabel.Text.HasItems();
                HintLabel.SetNeedsDisplay();
            }
        }

        private void CreateHintLabel()
        {
            // The initial frame sits at the control's bottom edge with its width, and the field's
            // own fitting height; LayoutSubviews later replaces Y and height.
            HintLabel = new UILabel(new CGRect(Frame.X, Frame.Height, Frame.Width, SizeThatFits(CGSize.Empty).Height))
            {
                AdjustsFontForContentSizeCategory = true,
                Hidden = true
            };
            ClearsOnBeginEditing = false;

            // The hint label is not added to the view when an error label exists on the same side.
            if ((ErrorLabel == null) || !ErrorSameSideAsHint)
                AddSubview(HintLabel);
        }

        private void CreateErrorLabel()
        {
            // The error label starts with the same frame rules as the hint label and is hidden
            // until text arrives.
            ErrorLabel = new UILabel(new CGRect(Frame.X, Frame.Height, Frame.Width, SizeThatFits(CGSize.Empty).Height))
            {
                AdjustsFontForContentSizeCategory = true,
                Hidden = true
            };
            ClearsOnBeginEditing = false;

            // Unlike the hint label, the error label is added as a subview in every case.
            AddSubview(ErrorLabel);

            // A new delegate replaces the previous one, so a presenter or read-only flag set on
            // the old delegate is lost.
            CiBaseTextInputDelegate = ErrorHasMessage ? new CiTextInputDelegate(null, attributes:  AttributesSpec, errorLabelAttributes: ErrorLabelAttributesSpec) : new CiTextInputDelegate(null, attributes: AttributesSpec);
        }

        private void RemoveMessageViews()
        {
            HintLabel?.RemoveFromSuperview();
            ErrorLabel?.RemoveFromSuperview();
        }

        /// <summary>
        /// A null error with a label present hides it. The hint text is restored from _hint only
        /// when both share a side and a placement. A null error with no label returns without
        /// changes.
        /// </summary>
        private void ShowErrorIfMessageEnabled(string error)
        {
            // Hiding the error brings back the hint when both share a side and a placement.
            if (error == null && ErrorLabel != null)
            {
                ErrorLabel.Hidden = true;

                if (!ErrorSameSideAsHint || HintLabel == null) return;
                if (_hintPlacement != _errorPlacement)
                    return;
                HintLabel.Text = _hint;
                HintLabel.Hidden = string.IsNullOrWhiteSpace(_hint);
                return;
            }

            // The same error text as the stored error is not shown again.
            if (error == null || _error == error) return;

            // The label is created synchronously, so the null checks after this point already see
            // it.
            if (ErrorLabel == null)
                CreateErrorLabel();
            // The text is set on the main thread, so the label becomes visible after this method
            // returns.
            BeginInvokeOnMainThread(() =>
            {
                ErrorLabel.Text = error;
                UpdateVisibleStates();
                InvalidateIntrinsicContentSize();
            });

            // The hint is hidden right away, while the error text appears later on the main
            // thread, so both can be hidden for a moment.
            if (!ErrorSameSideAsHint) return;
            if (_hintPlacement == _errorPlacement && HintLabel != null)
                HintLabel.Hidden = true;
        }

        private void ShowHintIfMessageEnabled(string hint)
        {
            // Hiding the hint does not bring back the error, unlike the reverse case.
            if (hint == null && HintLabel != null)
            {
                HintLabel.Hidden = true;
                return;
            }
            // A hint equal to the stored hint is not shown again.
            if (hint == null || _hint == hint) return;

            // Creating the hint label sets no delegate, unlike creating the error label.
            if (HintLabel == null)
                CreateHintLabel();

            BeginInvokeOnMainThread(() =>
            {
                HintLabel.Text = hint;
                UpdateVisibleStates();
                InvalidateIntrinsicContentSize();
            });
        }
    }
}
