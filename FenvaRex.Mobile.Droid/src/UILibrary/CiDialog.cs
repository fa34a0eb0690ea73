/*
 * Shows a dialog popup as an Android view whose content comes from an MvvmCross-bound dialog
 * payload. Initialize inflates the layout, looks up the child views and defers binding until a
 * data context arrives. Each text or style setter that gets a new value writes it to a child view
 * and re-runs ApplyStyle, which reads colors, fonts, sizes, visibility and button layout rules
 * from the scheme picked by DialogStyle. OnMeasure adds up the heights of the visible parts and
 * gives the popup that exact height when it fits inside the padded area, keeping the result until
 * the next ApplyStyle. The message is rendered as HTML, and its first link makes the whole message
 * clickable.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.Html;
using FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Dialogs;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Extensions.ViewExtensions;
using MvvmCross.Binding.BindingContext;
using SOLRIRO.FenvaRex.Common.Extensions;
using static FenvaRex.Mobile.Droid.Extensions.UnitsExtensions;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// The Java name lets XML layouts and the Android runtime refer to this managed view.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiDialog")]
    public class CiDialog : FrameLayout, ICiViewBase, ISpotlightPOHolder, IMvxBindingContextOwner
    {
        #region Private Fields

        /// <summary>
        /// Key into Schemes.Dialog, so every styling step reads the values of the scheme for this
        /// style.
        /// </summary>
        private DialogStyle _dialogStyle;
        /// <summary>
        /// Also pushed into the binding context as its DataContext, so the one-way bindings in
        /// CreateBinding read from this payload.
        /// </summary>
        private IDialogPayload _dialogPayload;

        private TextView _titleTextView;
        private View _titleSeparatorView;
        private TextView _messageTextView;
        private TextView _subtitleTextView;
        private ScrollView _messageScrollView;
        private CiTextView _checkboxTitleTextView;
        private CiTextView _checkboxSubtitleTextView;
        private CiSelector _checkbox;
        private View _checkboxView;
        private CiButton _primaryActionButton;
        private CiButton _secondaryActionButton;
        private View _dialogPopupLayout;


        /// <summary>
        /// The backing strings let setters skip unchanged values, and SetVisibility, SetPopupSizes
        /// and SetCheckboxSizes use them to choose layout depending on whether text is empty.
        /// </summary>
        private string _primaryButtonTitle;
        private string _secondaryButtonTitle;
        private string _title;
        private string _message;
        private string _checkboxTitle;
        private string _checkboxSubtitle;

        /// <summary>
        /// True once OnMeasure has given the popup an exact height; ApplyStyle clears it so the
        /// next measure pass computes the height again.
        /// </summary>
        private bool _viewMeasured;
        private ISpotlightPO _spotlightPO;

        private string _subtitle;

        /// <summary>
        /// Kept so the previous click handler can be removed before a new message attaches its own.
        /// </summary>
        private EventHandler _messageClickHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Each public constructor passes its arguments to the base view and then inflates and
        /// wires the dialog through Initialize.
        /// </summary>
        public CiDialog(Context context) : base(context)
        {
            Initialize(context);
        }

        public CiDialog(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public CiDialog(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr);
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; it skips Initialize, so no layout
        /// is inflated and no child view field is assigned here.
        /// </summary>
        protected CiDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// DialogPayload writes the payload into this context as DataContext whenever the context
        /// is not null.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }

        public string Title
        {
            get => _title;
            set
            {
                // String equality treats null and "" as different, so changing null to ""
                // re-styles even though both hide the title.
                if (_title == value)
                {
                    return;
                }

                _title = value;
                _titleTextView.Text = value;

                ApplyStyle();
            }
        }

        public string Subtitle
        {
            get => _subtitle;
            set
            {
                if (_subtitle == value)
                {
                    return;
                }

                _subtitle = value;
                _subtitleTextView.Text = value;

                ApplyStyle();
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                if (_message == value)
                {
                    return;
                }

                _message = value;
                // Renders the value as HTML markup rather than plain text, so link tags in it show
                // as links.
                _messageTextView.SetHtmlText(value);

                ApplyStyle();
                // Runs after the text is set so that the click handler follows the current
                // message's first link.
                AttachLinkClickEvent(value);
            }
        }

        public string CheckboxTitle
        {
            get => _checkboxTitle;
            set
            {
                if (_checkboxTitle == value)
                {
                    return;
                }

                _checkboxTitle = value;
                _checkboxTitleTextView.Text = value;

                ApplyStyle();
            }
        }

        public string CheckboxSubtitle
        {
            get => _checkboxSubtitle;
            set
            {
                if (_checkboxSubtitle == value)
                {
                    return;
                }

                _checkboxSubtitle = value;
                _checkboxSubtitleTextView.Text = value;

                ApplyStyle();
            }
        }

        public string PrimaryButtonTitle
        {
            get => _primaryButtonTitle;
            set
            {
                if (_primaryButtonTitle == value)
                {
                    return;
                }

                _primaryButtonTitle = value;
                _primaryActionButton.Text = value;

                ApplyStyle();
            }
        }

        public string SecondaryButtonTitle
        {
            get => _secondaryButtonTitle;
            set
            {
                if (_secondaryButtonTitle == value)
                {
                    return;
                }

                _secondaryButtonTitle = value;
                _secondaryActionButton.Text = value;

                ApplyStyle();
            }
        }

        public IDialogPayload DialogPayload
        {
            get => _dialogPayload;
            // Has no equality check, so setting the same payload again still resets the
            // DataContext; without a binding context the value is only stored.
            set
            {
                _dialogPayload = value;
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }

        /// <summary>
        /// Receives the address of the message's first link when the message text is tapped.
        /// </summary>
        public Action<string> LinkMessageClick { get; set; }

        public DialogStyle DialogStyle
        {
            get => _dialogStyle;
            set
            {
                if (_dialogStyle == value)
                {
                    return;
                }

                _dialogStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Reads the selector's current state on each access; nothing is cached.
        /// </summary>
        public bool CheckboxChecked => _checkbox.Checked;

        public ISpotlightPO SpotlightPO
        {
            // Created the first time it is read if nothing was assigned before.
            get => _spotlightPO ??= new SpotlightPO();
            set => _spotlightPO = value;
        }

        /// <summary>
        /// Looked up on every access, so a change to DialogStyle takes effect in every later
        /// styling step.
        /// </summary>
        private DialogScheme CurrentScheme => Schemes.Dialog[DialogStyle];
        private DialogColorScheme CurrentColorScheme => CurrentScheme.DialogColorScheme;

        #endregion

        #region Public Methods

        /// <summary>
        /// The overlay color fills this full-size view around the popup, while the popup gets the
        /// background color with the scheme's corner radius.
        /// </summary>
        public void SetColors()
        {
            var overlayColor = CurrentColorScheme.OverlayColorKey.ConvertKeyToColor();
            // The background color goes through the ARGB conversion because it is passed to the
            // corner-radius background helper rather than to SetBackgroundColor.
            var backgroundColor = CurrentColorScheme.BackgroundColorKey.ConvertKeyToArgbColor();
            var foregroundColor = CurrentColorScheme.ForegroundColorKey.ConvertKeyToColor();
            var titleColor = CurrentColorScheme.TitleColorKey.ConvertKeyToColor();
            var titleSeparatorColor = CurrentColorScheme.TitleSeparatorColorKey.ConvertKeyToColor();
            var subtitleColor = CurrentColorScheme.SubtitleColorKey.ConvertKeyToColor();

            SetBackgroundColor(overlayColor);

            _titleTextView.SetTextColor(titleColor);
            _subtitleTextView.SetTextColor(subtitleColor);
            _titleSeparatorView.SetBackgroundColor(titleSeparatorColor);
            _messageTextView.SetTextColor(foregroundColor);
            _dialogPopupLayout.SetBackgroundColorWithCornerRadius(
                                                                  backgroundColor, CurrentScheme.CornerRadius.DpToPixels());
        }

        /// <summary>
        /// The order matters: SetSizes runs before SetVisibility, and inside SetSizes the message
        /// spacing is set before the checkbox step may reset it.
        /// </summary>
        public void ApplyStyle(bool animate = false)
        {
            // Forces OnMeasure to compute the popup height again for the new text and style.
            _viewMeasured = false;
            SetColors();
            SetTextStyle();
            SetSizes();
            SetVisibility();
            SetConstraints();

            _primaryActionButton.ButtonStyle = CurrentScheme.PrimaryButtonStyle;
            _secondaryActionButton.ButtonStyle = CurrentScheme.SecondaryButtonStyle;
        }

        #endregion

        #region View Overrides

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // The popup height is fixed once per ApplyStyle; ApplyStyle clears _viewMeasured so
            // later text or style changes are measured again here.
            if (_viewMeasured)
            {
                return;
            }

            // The padding set in SetSizes is already in pixels, so it is used as is.
            var bottomPadding = PaddingBottom;
            var topPadding = PaddingTop;
            // For example, a measured height of 1000 px with 40 px top and bottom padding leaves
            // 920 px for the popup.
            var availableHeight = MeasuredHeight - bottomPadding - topPadding;

            var titleHeight = GetTitleHeight();
            var checkboxHeight = GetCheckboxViewHeight();
            var buttonsHeight = GetButtonsHeight();

            // The popup's own padding and the heights of the title block, subtitle, message,
            // checkbox row and buttons add up to the exact height the popup needs.
            var diaglogPopupHeight = _dialogPopupLayout.PaddingTop + _dialogPopupLayout.PaddingBottom + titleHeight +
                                     _subtitleTextView.MeasuredHeight + _messageTextView.MeasuredHeight +
                                     checkboxHeight + buttonsHeight;

            // The comparison is strict, so a popup that needs the full 920 px or more keeps its
            // current height, and the flag stays false so a later measure pass tries again.
            var popupFits = diaglogPopupHeight < availableHeight;
            if (popupFits)
            {
                // Here LayoutParams is the FrameLayout nested type; if the popup has other
                // parameters, nothing is set and the flag stays false.
                var layoutParams = _dialogPopupLayout.LayoutParameters as LayoutParams;
                if (layoutParams == null)
                {
                    return;
                }

                layoutParams.Height = diaglogPopupHeight;
                // Assigning the parameters again makes the popup take its new height in a later
                // layout pass.
                _dialogPopupLayout.LayoutParameters = layoutParams;

                _viewMeasured = true;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Re-styles on attach so the views match the current scheme even if no property
            // changed before the view reached a window.
            ApplyStyle();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs through DelayBind, so the bindings are created once a data context exists; every
        /// binding is one-way from the payload to this view.
        /// </summary>
        private void CreateBinding()
        {
            var set = this.CreateBindingSet<CiDialog, IDialogPayload>();

            set.Bind(this)
               .For(s => s.DialogStyle)
               .To(p => p.DialogStyle)
               .OneWay();

            set.Bind(this)
               .For(s => s.Title)
               .To(p => p.Title)
               .OneWay();

            set.Bind(this)
               .For(s => s.Subtitle)
               .To(p => p.Subtitle)
               .OneWay();

            set.Bind(this)
               .For(s => s.Message)
               .To(p => p.Message)
               .OneWay();

            set.Bind(this)
               .For(s => s.PrimaryButtonTitle)
               .To(p => p.PrimaryActionButtonTitle)
               .OneWay();

            set.Bind(this)
               .For(s => s.SecondaryButtonTitle)
               .To(p => p.SecondaryActionButtonTitle)
               .OneWay();

            set.Bind(this)
               .For(s => s.CheckboxTitle)
               .To(p => p.CheckboxTitle)
               .OneWay();

            set.Bind(this)
               .For(s => s.CheckboxSubtitle)
               .To(p => p.CheckboxSubtitle)
               .OneWay();

            // No target property is named, so the button's default binding target takes the
            // command that runs when the button is tapped.
            set.Bind(_primaryActionButton)
               .To(p => p.PrimaryActionButtonTappedCommand)
               .OneWay();

            set.Bind(_secondaryActionButton)
               .To(p => p.SecondaryActionButtonTappedCommand)
               .OneWay();

            // Lets the payload supply the action that AttachLinkClickEvent calls with the link
            // address.
            set.Bind(this)
               .For(dialog => dialog.LinkMessageClick)
               .To(payload => payload.MessageLinkClickAction)
               .OneWay();

            set.Apply();
        }

        /// <summary>
        /// When the secondary button is shown, the primary button sits to its right with a left
        /// margin; otherwise the rule and the margin are removed.
        /// </summary>
        private void SetConstraints()
        {
            // Nothing changes if the primary button is not inside a RelativeLayout.
            if (!(_primaryActionButton.LayoutParameters is RelativeLayout.LayoutParams buttonLayoutParams))
            {
                return;
            }

            if (CurrentScheme.ShowSecondaryButton)
            {
                buttonLayoutParams.AddRule(LayoutRules.RightOf, Resource.Id.dialog_secondary_action_button);
                buttonLayoutParams.LeftMargin = Resources.GetDimensionPixelSize(Resource.Dimension.large_padding_8);
            }
            else
            {
                buttonLayoutParams.RemoveRule(LayoutRules.RightOf);
                buttonLayoutParams.LeftMargin = 0;
            }
        }

        private void SetVisibility()
        {
            // Invisible keeps the hidden button's space in the layout, but SetConstraints removes
            // the rule, so the primary button no longer sits to its right.
            _secondaryActionButton.Visibility =
                CurrentScheme.ShowSecondaryButton ? ViewStates.Visible : ViewStates.Invisible;

            // The title and its separator are both keyed on the title text, so an empty title
            // hides both.
            _titleTextView.Visibility = _title.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
            _subtitleTextView.Visibility = _subtitle.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
            _titleSeparatorView.Visibility = _title.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
            // The whole checkbox row, subtitle included, is hidden when the checkbox title is
            // empty, even if a checkbox subtitle is set.
            _checkboxView.Visibility = _checkboxTitle.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
            _checkboxSubtitleTextView.Visibility =
                _checkboxSubtitle.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
        }

        private void SetTextStyle()
        {
            // int.MinValue marks an unset size, and a font is applied only when both size and font
            // name are present; otherwise the typeface and size set earlier stay as they are.
            if (CurrentScheme.FontSize != int.MinValue && !CurrentScheme.Font.IsNullOrEmpty())
            {
                _messageTextView.Typeface = Context.GetTypeface(CurrentScheme.Font);
                _messageTextView.SetTextSize(ComplexUnitType.Sp, CurrentScheme.FontSize);
            }

            if (CurrentScheme.TitleFontSize != int.MinValue && !CurrentScheme.TitleFont.IsNullOrEmpty())
            {
                _titleTextView.Typeface = Context.GetTypeface(CurrentScheme.TitleFont);
                _titleTextView.SetTextSize(ComplexUnitType.Sp, CurrentScheme.TitleFontSize);
                // The title's line limit is applied only when the title font and size are set.
                _titleTextView.SetMaxLines(CurrentScheme.TitleMaxLines);
            }

            if (CurrentScheme.SubtitleFontSize != int.MinValue && !CurrentScheme.SubtitleFont.IsNullOrEmpty())
            {
                _subtitleTextView.Typeface = Context.GetTypeface(CurrentScheme.SubtitleFont);
                _subtitleTextView.SetTextSize(ComplexUnitType.Sp, CurrentScheme.SubtitleFontSize);
            }


            // Both checkbox labels use the same label style on every pass, whatever the font
            // settings.
            _checkboxTitleTextView.LabelStyle = CurrentScheme.CheckboxLabelStyle;
            _checkboxSubtitleTextView.LabelStyle = CurrentScheme.CheckboxLabelStyle;
        }

        private void SetSizes()
        {
            var sizeExtraLarge = Resources.GetDimensionPixelSize(Resource.Dimension.extra_large_padding_16);
            // The same pixel padding on all four sides; OnMeasure subtracts it to get the height
            // available to the popup.
            SetPadding(sizeExtraLarge, sizeExtraLarge, sizeExtraLarge, sizeExtraLarge);

            SetPopupSizes();
            SetTitleSeparatorSizes();
            SetMessageSizes();
            // Runs after SetMessageSizes because it may reset the message spacing that method just
            // set.
            SetCheckboxSizes();
        }

        private void SetPopupSizes()
        {
            //Set Width
            var layoutParams = _dialogPopupLayout.LayoutParameters as LayoutParams;

            if (layoutParams != null)
            {
                // The scheme width is in dp and is converted to pixels before it is assigned.
                layoutParams.Width = CurrentScheme.Width.DpToPixels();
                _dialogPopupLayout.LayoutParameters = layoutParams;
            }

            //Set Top Margin
            var topMargin = _title.IsNullOrEmpty()
                                ? CurrentScheme.TopMarginWithoutTitle
                                : CurrentScheme.TopMarginWithTitle;

            //Set Padding
            _dialogPopupLayout.SetPadding(
                CurrentScheme.HorizontalMargin.DpToPixels(),
                topMargin.DpToPixels(),
                CurrentScheme.HorizontalMargin.DpToPixels(),
                CurrentScheme.BottomMargin.DpToPixels()
                );
        }

        private void SetTitleSeparatorSizes()
        {
            // These margins are also added into the title height that GetTitleHeight reports to
            // OnMeasure.
            var layoutParams = _titleSeparatorView.LayoutParameters as RelativeLayout.LayoutParams;

            if (layoutParams != null)
            {
                layoutParams.TopMargin = CurrentScheme.TitleSeparatorTopMargin.DpToPixels();
                layoutParams.BottomMargin = CurrentScheme.TitleSeparatorBottomMargin.DpToPixels();
                _titleSeparatorView.LayoutParameters = layoutParams;
            }
        }

        private void SetMessageSizes()
        {
            var layoutParams = _messageScrollView.LayoutParameters as RelativeLayout.LayoutParams;
            if (layoutParams != null)
            {
                // Puts the gap between the content and the buttons under the message;
                // GetButtonsHeight counts this gap when the checkbox row is hidden.
                layoutParams.BottomMargin = CurrentScheme.ContentToButtonsSpacing.DpToPixels();
                _messageScrollView.LayoutParameters = layoutParams;
            }
        }

        private void SetCheckboxSizes()
        {
            // This check uses the same condition that SetVisibility applies later in ApplyStyle.
            if (_checkboxTitle.IsNullOrEmpty())
            {
                return;
            }

            var layoutParams = _checkboxView.LayoutParameters as RelativeLayout.LayoutParams;
            if (layoutParams != null)
            {
                var verticalMargin = CurrentScheme.CheckboxVerticalMargin.DpToPixels();
                // The selector's touchable padding is added on both sides; if the dp margin
                // converts to 16 px and the padding is 6, both margins become 22.
                layoutParams.TopMargin = verticalMargin + _checkbox.TouchableAreaVerticalPadding;
                layoutParams.BottomMargin = verticalMargin + _checkbox.TouchableAreaVerticalPadding;
                _checkboxView.LayoutParameters = layoutParams;
            }


            // With the checkbox shown, the gap above the buttons comes from the checkbox row's
            // margins, so the message's bottom margin is cleared to avoid a double gap.
            ResetMessageMargins();
        }

        private void ResetMessageMargins()
        {
            var layoutParams = _messageScrollView.LayoutParameters as RelativeLayout.LayoutParams;
            if (layoutParams != null)
            {
                layoutParams.BottomMargin = 0;
                _messageScrollView.LayoutParameters = layoutParams;
            }
        }

        /// <summary>
        /// Returns the title's and separator's measured heights plus the separator's margins, or 0
        /// when the title is hidden; the title view's own margins are not counted.
        /// </summary>
        private int GetTitleHeight()
        {
            if (_titleTextView.Visibility == ViewStates.Gone)
            {
                return 0;
            }

            int layoutMarginHeight = 0;
            var titleLayoutParams = _titleSeparatorView.LayoutParameters as RelativeLayout.LayoutParams;
            if (titleLayoutParams != null)
            {
                layoutMarginHeight = titleLayoutParams.TopMargin + titleLayoutParams.BottomMargin;
            }

            return _titleTextView.MeasuredHeight + _titleSeparatorView.MeasuredHeight + layoutMarginHeight;
        }

        /// <summary>
        /// Counts the checkbox row with its top and bottom margins, which include the selector's
        /// touchable padding from SetCheckboxSizes, or 0 when the row is hidden.
        /// </summary>
        private int GetCheckboxViewHeight()
        {
            if (_checkboxView.Visibility == ViewStates.Gone)
            {
                return 0;
            }

            int layoutMarginHeight = 0;
            if (_checkboxView.LayoutParameters is RelativeLayout.LayoutParams layoutParams)
            {
                layoutMarginHeight += layoutParams.TopMargin + layoutParams.BottomMargin;
            }

            return _checkboxView.MeasuredHeight + layoutMarginHeight;
        }

        /// <summary>
        /// Only the primary button's height is used; the content-to-buttons gap is added only when
        /// the checkbox row is hidden, because otherwise its margins already hold that gap.
        /// </summary>
        private int GetButtonsHeight()
        {
            var buttonHeight = _primaryActionButton.MeasuredHeight;

            if (_checkboxView.Visibility == ViewStates.Gone)
            {
                buttonHeight += CurrentScheme.ContentToButtonsSpacing.DpToPixels();
            }

            return buttonHeight;
        }

        /// <summary>
        /// The layout must contain every id looked up below, since the later styling methods use
        /// these fields without null checks.
        /// </summary>
        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0,
                                int defStyleRes = 0)
        {
            // Inflates the dialog layout and attaches a binding context; CreateBinding is deferred
            // until that context has a data context.
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.ciview_dialog, () =>
            {
                this.DelayBind(CreateBinding);
            });

            _dialogPopupLayout = FindViewById<View>(Resource.Id.dialog_popup);
            _titleTextView = FindViewById<TextView>(Resource.Id.dialog_title);
            _subtitleTextView = FindViewById<TextView>(Resource.Id.dialog_subtitle);
            _titleSeparatorView = FindViewById<View>(Resource.Id.dialog_title_separator);
            _messageScrollView = FindViewById<ScrollView>(Resource.Id.dialog_message_scrollview);
            _messageTextView = FindViewById<TextView>(Resource.Id.dialog_message);
            _checkboxView = FindViewById<View>(Resource.Id.dialog_checkbox_view);
            _checkbox = FindViewById<CiSelector>(Resource.Id.dialog_checkbox_selector);
            _checkboxTitleTextView = FindViewById<CiTextView>(Resource.Id.dialog_checkbox_title_textview);
            _checkboxSubtitleTextView = FindViewById<CiTextView>(Resource.Id.dialog_checkbox_subtitle_textview);
            _primaryActionButton = FindViewById<CiButton>(Resource.Id.dialog_primary_action_button);
            _secondaryActionButton = FindViewById<CiButton>(Resource.Id.dialog_secondary_action_button);
        }

        /// <summary>
        /// Only the first link tag counts, and a tap anywhere on the message calls LinkMessageClick
        /// with that link.
        /// </summary>
        private void AttachLinkClickEvent(string message)
        {
            // Removes the previous handler so that repeated message changes do not stack click
            // handlers.
            if (_messageClickHandler != null)
            {
                _messageTextView.Click -= _messageClickHandler;
                _messageClickHandler = null;
            }

            var tags = HtmlHelper.ExtractTags(message);
            var tag = tags.Tags.FirstOrDefault(tag => tag.TagType == HtmlTagType.Link);

            if (tag != null)
            {
                var link = HtmlHelper.ExtractLinkFromTag(tag);
                // A link tag with an empty address attaches no handler, so the message is not
                // clickable for it.
                if (!string.IsNullOrEmpty(link))
                {
                    // LinkMessageClick is read when the tap happens, so an action bound after the
                    // message was set is still called.
                    _messageClickHandler = (sender, e) => { LinkMessageClick?.Invoke(link); };
                    _messageTextView.Click += _messageClickHandler;
                }
            }
        }

        #endregion
    }
}
