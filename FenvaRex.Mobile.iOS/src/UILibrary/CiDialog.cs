using System.ComponentModel;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Dialogs;
using FenvaRex.Mobile.iOS.UILibrary.Delegates;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiDialog"), DesignTimeVisible(true)]
    public partial class CiDialog : CiViewBase
    {
        /// <summary>
        /// Horizontal padding adjustment for the message text view, in points.
        /// </summary>
        const int MessageTextViewHorizontalPaddingAdjustment = 3;
        /// <summary>
        /// Each text setter stores its raw value here, even when it is blank and leaves its view
        /// untouched.
        /// </summary>
        string _title, _subtitle, _message, _checkboxTitle, _checkboxSubtitle, _primaryButtonText, _secondaryButtonText;
        DialogStyle _dialogStyle;

        #region Dialog Button Constraint Properties
        /// <summary>
        /// The primary and secondary button equal width constraint.
        /// </summary>
        /// <value>The buttons equal width constraint.</value>
        [Outlet]
        NSLayoutConstraint ButtonsEqualWidthConstraint { get; set; }
        #endregion

        #region Dialog Title Properties
        [Outlet]
        UILabel TitleLabel { get; set; }

        /// <summary>
        /// The title of the dialog.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            set
            {
                // The value is kept even when blank; a blank title changes nothing on screen, so
                // the label keeps whatever Hidden state and text it had.
                _title = value;
                // The label is only ever unhidden here, never hidden again, so a later blank title
                // leaves an earlier title visible.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    TitleLabel.Hidden = false;
                    TitleLabel.Text = value;
                    // The style is read at assignment time, so DialogStyle must be set before
                    // Title or its styling is not applied.
                    _dialogStyle.TitleLabelStyling?.Invoke(TitleLabel);
                }
            }
        }
        #endregion

        #region Separator Properties
        [Outlet]
        UIView SeparatorView { get; set; }

        [Outlet]
        NSLayoutConstraint SeparatorViewBottomConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint SeparatorViewTopConstraint { get; set; }
        #endregion

        #region Dialog Subtitle Properties
        [Outlet]
        UITextView SubtitleTextView { get; set; }

        [Outlet]
        NSLayoutConstraint SubtitleMessageVerticalConstraint { get; set; }

        /// <summary>
        /// The subtitle of the dialog.
        /// </summary>
        /// <value>The subtitle.</value>
        public string Subtitle
        {
            set
            {
                // A blank subtitle changes nothing on screen and leaves the text view as it was.
                _subtitle = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    SubtitleTextView.Hidden = false;
                    SubtitleTextView.Text = value;
                    // As with the title, this depends on DialogStyle having been assigned first.
                    _dialogStyle.SubtitleTextStyling?.Invoke(SubtitleTextView);
                }
            }
        }
        #endregion

        #region Dialog Message Properties
        [Outlet]
        UITextView MessageTextView { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            set
            {
                _message = value;
                // A blank message leaves the message view as it was; neither helper is called.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    //Retrieve an attributed message string if the value is an HTML string and store the result to use
                    //to set the text for the message text view
                    var styledMessage = _ConvertHtml(value) ?? _ApplyLinkStyling(value);
                    // When both the HTML conversion and the link styling give null, the message
                    // view stays as it was and no deferred styling is queued.
                    if (styledMessage != null)
                    {
                        MessageTextView.Hidden = false;
                        MessageTextView.AttributedText = styledMessage;
                        // This styling runs now on the attributed text; SetMessageStyle runs later
                        // on the dispatch queue and may change it again.
                        _dialogStyle.MessageTextStyling?.Invoke(MessageTextView);

                        //Set the style for the message textview right away because it will affect the height constraint of the message
                        //if the UnderlineYellow link style is being used. Wrap in a dispatch queue to wait for the textview to finish
                        //loading before using it for styling in case it is an HTML element
                        _dispatchQueue.DispatchAsync(() =>
                        {
                            // Styling must come before the constraint update because the style can
                            // change the message height.
                            SetMessageStyle();
                            // Asks for a constraint pass so the new message height takes effect in
                            // the layout.
                            SetNeedsUpdateConstraints();
                        });
                    }
                }
            }
        }
        #endregion

        #region Checkbox Properties
        /// <summary>
        /// The UI selector checkbox of the dialog.
        /// </summary>
        /// <value>The checkbox.</value>
        [Outlet]
        CiSelector Checkbox { get; set; }

        /// <summary>
        /// The title of the checkbox.
        /// </summary>
        /// <value>The checkbox title.</value>
        public string CheckboxTitle
        {
            set
            {
                _checkboxTitle = value;
                // A blank checkbox title leaves the label text as it was.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    //Retrieve an attributed title string if the value is an HTML string and store the result to use to set the text for the checkbox label
                    var styledLabelText = _CheckboxHtmlStyling(value, _dialogStyle.CheckboxTitleSchemeOverride);
                    // A null result leaves the label unchanged; unlike the subtitle, the title
                    // label is not unhidden here.
                    if (styledLabelText != null)
                    {
                        CheckboxTitleLabel.AttributedText = styledLabelText;
                    }
                }
            }
        }

        /// <summary>
        /// The subtitle of the checkbox.
        /// </summary>
        /// <value>The checkbox subtitle.</value>
        public string CheckboxSubtitle
        {
            set
            {
                _checkboxSubtitle = value;
                // A blank checkbox subtitle leaves the label as it was, including its Hidden
                // state.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    //Retrieve an attributed title string if the value is an HTML string and store the result to use to set the text for the checkbox label
                    var styledLabelText = _CheckboxHtmlStyling(value, _dialogStyle.CheckboxSubtitleSchemeOverride);
                    if (styledLabelText != null)
                    {
                        // The subtitle label is shown only when styled text was produced.
                        CheckboxSubtitleLabel.Hidden = false;
                        CheckboxSubtitleLabel.AttributedText = styledLabelText;
                    }
                }
            }
        }

        [Outlet]
        UIView CheckboxView { get; set; }

        [Outlet]
        NSLayoutConstraint CheckboxViewBottomConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint CheckboxViewTopConstraint { get; set; }

        [Outlet]
        CiLabel CheckboxTitleLabel { get; set; }

        [Outlet]
        CiLabel CheckboxSubtitleLabel { get; set; }

        [Outlet]
        NSLayoutConstraint CheckboxSubtitleLabelBottomConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint DontShowAgainCheckboxViewBottomConstraint { get; set; }
        #endregion

        #region Container View properties
        [Outlet]
        UIView ContainerView { get; set; }

        [Outlet]
        NSLayoutConstraint ContainerViewBottomConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint ContainerViewLeadingConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint ContainerViewTopConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint ContainerViewTrailingConstraint { get; set; }

        [Outlet]
        UIView PopupView { get; set; }
        #endregion

        #region Dialog Style Properties
        /// <summary>
        /// This value dictates the UI appearance of the dialog. This property should be set via the PopupDialogService allowing a ViewModel to
        /// specify an appearance for the dialog.
        /// </summary>
        /// <value>The dialog style.</value>
        public DialogStyle DialogStyle
        {
            set
            {
                // Only stored here; the text setters read it when they run, so assign it before
                // them.
                _dialogStyle = value;
            }
        }
        #endregion

        #region Dialog Button Properties
        /// <summary>
        /// The primary button of the dialog.
        /// </summary>
        /// <value>The primary button.</value>
        [Outlet]
        CiButton PrimaryButton { get; set; }

        [Outlet]
        NSLayoutConstraint PrimaryButtonTopConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint PrimaryButtonToSecondaryButtonConstraint { get; set; }

        /// <summary>
        /// Sets the button text for the primary dialog button.
        /// </summary>
        public string PrimaryButtonText
        {
            set
            {
                _primaryButtonText = value;
                // A blank value keeps the button's current text.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    PrimaryButton.ButtonText = value;
                }
            }
        }

        [Outlet]
        CiButton SecondaryButton { get; set; }

        /// <summary>
        /// Sets the button text for the secondary dialog button.
        /// </summary>
        public string SecondaryButtonText
        {
            set
            {
                _secondaryButtonText = value;
                // A blank value keeps the button's current text.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    SecondaryButton.ButtonText = value;
                }
            }
        }
        #endregion
    }
}
