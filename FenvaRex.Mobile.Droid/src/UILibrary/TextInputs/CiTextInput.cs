/*
 * Composite Android text field built from an inflated layout: a title, an EditText, an underline
 * and a message row that holds a hint label and an error label. Construction reads XML attributes
 * into backing fields, inflates the layout, finds the child views, applies the fields through the
 * public setters and then styles everything. A single TextInputState selects fonts and colors from
 * the scheme of the current TextInputStyle, and every state change restyles the whole control. The
 * state is changed by Enabled, Error and focus events. Hint and error text go through an
 * IMessagePresenter. When that presenter is the control itself, it shows the text in its own
 * labels and places them side by side or stacked; the presenter can also be another object or
 * none.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.TextInput;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Droid.Controls.BaseControls;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using FenvaRex.Mobile.Droid.Utilities;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Commands;
using _Microsoft.Android.Resource.Designer;
using Java.Lang;
using Android.Runtime;

namespace FenvaRex.Mobile.Droid.UILibrary.TextInputs
{
    /// <summary>
    /// Exposes the type to Java under this name so Android layout XML can declare it.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiTextInput")]
    public class CiTextInput : LinearLayout, ICiViewBase, ISpotlightPOHolder, IMessagePresenter
    {
        /// <summary>
        /// SetMaxLength treats any value of zero or below as no length filter, so -1 means
        /// unlimited.
        /// </summary>
        public const int NoLimit = -1;
        /// <summary>
        /// Used as the top padding of the whole control, in raw pixels since it goes to SetPadding.
        /// </summary>
        public const int MessagesMarginSpace = 16;
        /// <summary>
        /// The error label's share of the row width when hint and error sit on different sides.
        /// </summary>
        public const float DefaultErrorToHintRatio = .5f;

        private TextInputStyle          _textInputStyle;
        private TextInputState          _textInputState;
        private TextInputState          _stateBeforeError;
        private Placement               _errorPlacement;
        private Placement               _hintPlacement;
        private int                     _maxLength;
        private Placement               _inputAlignment;
        private bool                    _enabled = true;
        private IMessagePresenter       _messagePresenter;
        private string                  _hint;
        private string                  _error;
        /// <summary>
        /// True only while this control is its own message presenter; UpdateVisibleStates does
        /// nothing otherwise.
        /// </summary>
        private bool                    _messagesEnabled;
        private bool                    _disableMessages;
        /// <summary>
        /// Resource id of another CiTextInput to focus on the IME Next action; 0 means none.
        /// </summary>
        private int                     _nextFocus;
        private ISpotlightPO            _spotlightPO;

        private IMvxCommand             _clickCommand;
        private IMvxAsyncCommand        _onErrorLabelTappedCommand;

        public float ErrorToHintRatio { get; set; } = DefaultErrorToHintRatio;

        /// <summary>
        /// Layout inflated in Initialize; it must contain views with every id looked up in
        /// SetViews.
        /// </summary>
        protected int CiTextInputLayout { get; set; } = Resource.Layout.CiTextInput;

        public CiTextInput(Context context) : base(context)
        {
            Initialize(context);
        }

        public CiTextInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public CiTextInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr);
        }

        public CiTextInput(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize(context, attrs, defStyleAttr, defStyleRes);
        }

        /// <summary>
        /// Called when a managed wrapper is needed for an existing Java object; Initialize is not
        /// called, so the child view properties stay null on this path.
        /// </summary>
        protected CiTextInput(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RelativeLayout MessageLayout { get; set; }

        public TextView HintLabel { get; set; }

        public TextView ErrorLabel { get; set; }

        public FrameLayout Underline { get; set; }

        public EditText EditText { get; set; }

        public TextView TitleLabel { get; set; }

        /// <summary>
        /// The error label is clickable only while a command is set; before the label is found,
        /// only the command is stored.
        /// </summary>
        public IMvxAsyncCommand OnErrorLabelTappedCommand
        {
            get => _onErrorLabelTappedCommand;
            set
            {
                _onErrorLabelTappedCommand = value;

                if (ErrorLabel != null)
                    ErrorLabel.Clickable = _onErrorLabelTappedCommand != null;
            }
        }

        /// <summary>
        /// Every assignment restyles fonts and colors, even when the value is unchanged.
        /// </summary>
        public TextInputState TextInputState
        {
            get => _textInputState;
            set
            {
                _textInputState = value;
                ApplyStyle();
            }
        }

        public TextInputStyle TextInputStyle
        {
            get => _textInputStyle;
            set
            {
                _textInputStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Needs EditText to exist; the value becomes a length filter through SetMaxLength.
        /// </summary>
        public int MaxLength
        {
            get => _maxLength;
            set
            {
                _maxLength = value;
                EditText.SetMaxLength(value);
            }
        }

        public Placement InputAlignment
        {
            get => _inputAlignment;
            // Stores the value and gives the title and the input the same gravity; any placement
            // other than Left gives right gravity.
            set => TitleLabel.Gravity = EditText.Gravity = (_inputAlignment = value) == Placement.Left ? GravityFlags.Left : GravityFlags.Right;
        }

        public override bool Enabled
        {
            get => _enabled;
            set
            {
                //If there is an error state then keep it there. Don't do: TextInputState.Normal
                TextInputState = !value ? TextInputState.Disabled :
                    (string.IsNullOrEmpty(_error) ? TextInputState.Normal : TextInputState.Error);

                // The state is set first, so ApplyStyle runs before the view flags change; the
                // getter returns only the backing field, not the base view's flag.
                base.Enabled = value;
                EditText.Enabled = value;
                _enabled = value;
            }
        }

        /// <summary>
        /// These read the labels' current text and alignment, not the _hint and _error fields, so
        /// they reflect only messages shown by this control itself.
        /// </summary>
        public bool HintHasMessage => !string.IsNullOrEmpty(HintLabel.Text);
        public bool ErrorHasMessage => !string.IsNullOrEmpty(ErrorLabel.Text);
        public bool SameSideMessages => ErrorLabel.TextAlignment == HintLabel.TextAlignment;
        /// <summary>
        /// Chooses between the split layout and the shared full-width layout in
        /// PositionHintAndError.
        /// </summary>
        public bool DifferentSidesMessagesBothVisible => !SameSideMessages && HintHasMessage && ErrorHasMessage;

        public string Title
        {
            get => TitleLabel.Text;
            set => TitleLabel.Text = value;
        }

        public string Placeholder
        {
            get => EditText.Hint;
            set => EditText.Hint = value;
        }

        public string Hint
        {
            get => _hint;
            set
            {
                // The value is kept even with no presenter; then nothing is shown.
                _hint = value;
                _messagePresenter?.ShowHint(value);
            }
        }

        public string Error
        {
            get => _error;
            set
            {
                // Only a change between empty and non-empty moves the state: empty to text saves
                // the current state and enters Error or ErrorFocused, and text to empty leaves
                // error. Text to other text only updates the message. Example: a focused field
                // given "Required" becomes ErrorFocused, and clearing it while still focused
                // returns it to Focused.
                var oldHasText = !string.IsNullOrEmpty(_error);
                var hasText = !string.IsNullOrEmpty(value);
                // Empty to empty returns early, so nothing is forwarded to the presenter.
                if (!oldHasText && !hasText) return;
                if (!oldHasText)
                {
                    _stateBeforeError = TextInputState;
                    TextInputState = EditText.IsFocused ? TextInputState.ErrorFocused : TextInputState.Error;
                }
                else if (!hasText)
                {
                    // The state is taken from the current enabled and focus flags so clearing
                    // cannot leave the control in error.
                    TextInputState = !_enabled ? TextInputState.Disabled : (EditText.IsFocused ? TextInputState.Focused : TextInputState.Normal);
                }
                _error = value;
                _messagePresenter?.ShowError(value);
            }
        }
        /// <summary>
        /// Created on first read, so the getter always returns an object.
        /// </summary>
        public ISpotlightPO SpotlightPO { get => _spotlightPO ?? (_spotlightPO = new SpotlightPO()); set => _spotlightPO = value; }

        public IMvxCommand ClickCommand
        {
            get => _clickCommand;
            set
            {
                _clickCommand = value;
                // A non-null command turns the field into a button that cannot take focus and
                // whose clicks run the command; null restores normal editing.
                EnableEditText(value == null);
            }
        }

        protected int EditTextPadding => 8;

        protected int TopMargin => MessagesMarginSpace;

        protected int UnderlineSpace => 8;

        protected int ErrorSpace => 9;

        /// <summary>
        /// Indexing the state dictionary throws KeyNotFoundException when the current style's
        /// scheme has no entry for the state, so every state used needs one.
        /// </summary>
        protected TextInputColorScheme CurrentColorScheme => ColorScheme[TextInputState];

        protected TextInputScheme CurrentScheme => Schemes.TextInput[TextInputStyle];

        private Dictionary<TextInputState, TextInputColorScheme> ColorScheme => Schemes.TextInput[TextInputStyle].TextInputColorScheme;

        /// <summary>
        /// With a null presenter, Hint and Error still store their values but show nothing, and all
        /// message views are gone.
        /// </summary>
        public void DisableMessages() => SetMessagePresenter(null);

        public void SetMessagePresenter(IMessagePresenter messagePresenter)
        {
            _messagePresenter = messagePresenter;
            // Any presenter other than this control, including null, hides this control's own
            // message views; Gone also frees their space.
            _messagesEnabled = _messagePresenter == this;

            if (!_messagesEnabled)
            {
                HintLabel.Visibility = ViewStates.Gone;
                ErrorLabel.Visibility = ViewStates.Gone;
                MessageLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Fonts and sizes come from the style scheme, and colors come from the state scheme
        /// through the virtual SetColors, so subclasses overriding SetColors are restyled on every
        /// state change.
        /// </summary>
        public void ApplyStyle(bool animate = false)
        {
            TitleLabel.Typeface = Context.GetTypeface(CurrentScheme.TitleFont);
            TitleLabel.SetTextSize(ComplexUnitType.Sp, CurrentScheme.TitleSize);
            EditText.Typeface = Context.GetTypeface(CurrentScheme.TextFont);
            EditText.SetTextSize(ComplexUnitType.Sp, CurrentScheme.TextSize);
            var typeface = Context.GetTypeface(CurrentScheme.MessageFont);
            ErrorLabel.Typeface = typeface;
            ErrorLabel.SetTextSize(ComplexUnitType.Sp, CurrentScheme.MessageSize);
            HintLabel.Typeface = typeface;
            HintLabel.SetTextSize(ComplexUnitType.Sp, CurrentScheme.MessageSize);
            SetColors();
        }

        /// <summary>
        /// Focus requests for the whole control, including those from another input's Next action,
        /// go to the inner EditText.
        /// </summary>
        public override bool RequestFocus(FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            return EditText.RequestFocus();
        }

        public virtual void SetColors()
        {
            TitleLabel.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.TitleTextColor)));
            HintLabel.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.MessageTextColor)));
            ErrorLabel.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.ErrorTextColor)));
            Underline.SetBackgroundColor(GetColor(CurrentColorScheme.UnderlineColor));
            EditText.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.InputTextColor)));
            EditText.SetHintTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.PlaceholderTextColor)));
            // Removes the EditText's own background so only the Underline view's color shows.
            EditText.SetBackgroundColor(Color.Transparent);
            // How the caret is tinted depends on the OS version; see TrySetCursorDrawable.
            EditText.TrySetCursorDrawable(GetColor(CurrentColorScheme.CaretColor));
        }

        public void ShowError(string error)
        {
            // Error text containing markup is shown as styled spans; plain text is set directly.
            if (HtmlHelper.HasTags(error))
            {
                var parsedText = HtmlParsingUtils.ParseToSpannableString(error);
                ErrorLabel.TextFormatted = parsedText;
            }
            else
            {
                ErrorLabel.Text = error;
            }
            // Visibility and placement are recomputed after each message change.
            UpdateVisibleStates();
        }

        public void ShowHint(string hint)
        {
            HintLabel.Text = hint;
            UpdateVisibleStates();
        }

        /// <summary>
        /// Keys are looked up in the theme repository and converted to Android colors.
        /// </summary>
        protected Color GetColor(string colorKey)
        {
            return ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor();
        }

        /// <summary>
        /// Runs from every constructor except the JNI one. The order matters: attribute values go
        /// into backing fields, the layout is inflated into this view, and the child views are
        /// found. Only then do the public setters apply the fields, because the setters touch the
        /// child views.
        /// </summary>
        protected virtual void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            if (attrs != null)
            {
                // Missing attributes fall back to the defaults given. Without attrs, fields keep
                // their C# defaults except _enabled; for example _maxLength stays 0, which also
                // means no limit.
                var styledAttributes = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CiTextInput, defStyleAttr, defStyleRes);
                _textInputStyle = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ti_style, TextInputStyle.ResponderXL);
                _errorPlacement = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ti_errorMessagePlacement, Placement.Left);
                _hintPlacement = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ti_hintMessagePlacement, Placement.Left);
                _maxLength = styledAttributes.GetInteger(Resource.Styleable.CiTextInput_ti_maxLength, NoLimit);
                ErrorToHintRatio = styledAttributes.GetFloat(Resource.Styleable.CiTextInput_ti_errorToHintRatio, ErrorToHintRatio);
                _inputAlignment = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ti_inputAlignment, Placement.Left);
                _enabled = styledAttributes.GetBoolean(Resource.Styleable.CiTextInput_ti_enabled, true);
                _disableMessages = styledAttributes.GetBoolean(Resource.Styleable.CiTextInput_ti_disableMessages, false);
                _nextFocus = styledAttributes.GetResourceId(Resource.Styleable.CiTextInput_ti_editTextNextFocus, 0);
                // Typed arrays must be recycled once read.
                styledAttributes.Recycle();
            }

            ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(CiTextInputLayout, this);
            this.LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            // Children stack top to bottom in the order of the inflated layout.
            this.Orientation = Orientation.Vertical;
            SetViews();
            SetViewsProperties();
            ApplyStyle();
        }

        protected virtual void SetViews()
        {
            TitleLabel = FindViewById<TextView>(Resource.Id.TitleLabel);
            EditText = FindViewById<EditText>(Resource.Id.EditText);
            MessageLayout = FindViewById<RelativeLayout>(Resource.Id.MessageLayout);
            Underline = FindViewById<FrameLayout>(Resource.Id.Underline);
            ErrorLabel = FindViewById<TextView>(Resource.Id.ErrorLabel);
            HintLabel = FindViewById<TextView>(Resource.Id.HintLabel);
        }

        protected virtual void SetViewsProperties()
        {
            SetPadding(0, TopMargin, 0, 0);
            InputAlignment = _inputAlignment;
            MaxLength = _maxLength;
            // This also sets the initial state to Normal or Disabled, since no error text exists
            // during construction.
            Enabled = _enabled;
            EditText.SetPadding(0, EditTextPadding, 0, EditTextPadding);
            EditText.InputType = InputTypes.TextFlagNoSuggestions;
            // Keeps the message row at least one message line tall even when both labels are
            // hidden; MessageSize is truncated before conversion, so 12.5 becomes 12.
            MessageLayout.SetMinimumHeight(Context.DpToPx((int)CurrentScheme.MessageSize));

            // The cast requires the message layout to be a direct child of this LinearLayout; its
            // margins are 8 above and 9 below, in pixels.
            var messageLayoutParams = (LinearLayout.LayoutParams)MessageLayout.LayoutParameters;
            messageLayoutParams.TopMargin = UnderlineSpace;
            messageLayoutParams.BottomMargin = ErrorSpace;
            MessageLayout.LayoutParameters = messageLayoutParams;
            SetTextAlignment(HintLabel, _hintPlacement);
            SetTextAlignment(ErrorLabel, _errorPlacement);

            // Disabling messages takes precedence; otherwise this control presents its own
            // messages.
            if (_disableMessages)
            {
                DisableMessages();
                return;
            }
            SetMessagePresenter(this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Handlers are added on attach and removed on detach, so repeated attach cycles do not
            // stack them.
            EditText.EditorAction += EditTextOnEditorAction;
            EditText.FocusChange += EditTextOnFocusChange;
            ErrorLabel.Click += ErrorLabelOnClick;
            // PrepareDifferentSides splits Width, so this runs here and again when the size
            // changes, since Width is 0 before the view is laid out.
            PositionHintAndError();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Posted so the label parameters change after the current layout pass, once Width
            // holds the new size.
            Post(PositionHintAndError);
        }

        protected override void OnDetachedFromWindow()
        {
            if (EditText != null)
            {
                EditText.FocusChange -= EditTextOnFocusChange;
                EditText.EditorAction -= EditTextOnEditorAction;
            }
            if (ErrorLabel != null)
            {
                ErrorLabel.Click -= ErrorLabelOnClick;
            }
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// With enable false, the EditText cannot take focus but is clickable and routes clicks to
        /// OnClick. The handler is removed first on every call, so it is attached at most once.
        /// </summary>
        private void EnableEditText(bool enable)
        {
            EditText.Focusable = enable;
            EditText.FocusableInTouchMode = enable;
            EditText.Clickable = !enable;
            EditText.Click -= OnClick;

            if (!enable)
                EditText.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            _clickCommand?.Execute();
        }

        private void PositionHintAndError()
        {
            if (DifferentSidesMessagesBothVisible)
                PrepareDifferentSides();
            else
                PrepareSameSide();
        }

        /// <summary>
        /// Splits Width between the labels, and the label on the start side gets Width times the
        /// ratio. ErrorToHintRatio is always the error's share. With Width 400 and a ratio of 0.3,
        /// error on the left gives the error 120 and the hint 280. Error on the right gives the
        /// hint 280 on the start side and the error 120.
        /// </summary>
        private void PrepareDifferentSides()
        {
            var firstMessage = _errorPlacement == Placement.Left ? ErrorLabel : HintLabel;
            var secondMessage = _errorPlacement == Placement.Right ? ErrorLabel : HintLabel;
            var ratio = _errorPlacement == Placement.Left ? ErrorToHintRatio : 1 - ErrorToHintRatio;
            var firstWidth = (int)(Width * ratio);

            var firstLayout = new RelativeLayout.LayoutParams(firstWidth, RelativeLayout.LayoutParams.WrapContent);
            firstLayout.AddRule(LayoutRules.AlignParentStart);
            firstLayout.AddRule(LayoutRules.Below, Underline.Id);
            // Each label gets an 8-pixel margin on the side facing the other.
            firstLayout.MarginEnd = UnderlineSpace;

            var secondLayout = new RelativeLayout.LayoutParams(Width - firstWidth, RelativeLayout.LayoutParams.WrapContent);
            secondLayout.AddRule(LayoutRules.AlignParentEnd);
            secondLayout.AddRule(LayoutRules.Below, Underline.Id);
            secondLayout.MarginStart = UnderlineSpace;

            firstMessage.LayoutParameters = firstLayout;
            secondMessage.LayoutParameters = secondLayout;
        }

        private void PrepareSameSide()
        {
            // Both labels share one params object and fill the row under the underline;
            // UpdateVisibleStates hides the hint when an error on the same side would overlap it.
            var wrapLayout = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
            wrapLayout.AddRule(LayoutRules.AlignParentStart);
            wrapLayout.AddRule(LayoutRules.AlignParentEnd);
            wrapLayout.AddRule(LayoutRules.Below, Underline.Id);

            ErrorLabel.LayoutParameters = wrapLayout;
            HintLabel.LayoutParameters = wrapLayout;
        }

        /// <summary>
        /// Only moves between Normal and Focused and between Error and ErrorFocused; Disabled and
        /// other states are left unchanged.
        /// </summary>
        private void EditTextOnFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                if (TextInputState == TextInputState.Normal)
                {
                    TextInputState = TextInputState.Focused;
                    return;
                }

                if (TextInputState == TextInputState.Error)
                {
                    TextInputState = TextInputState.ErrorFocused;
                    return;
                }
            }
            else
            {
                if (TextInputState == TextInputState.Focused)
                {
                    TextInputState = TextInputState.Normal;
                    return;
                }

                if (TextInputState == TextInputState.ErrorFocused)
                {
                    TextInputState = TextInputState.Error;
                    return;
                }
            }
        }

        private void EditTextOnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The target is searched in the whole current activity, not only near this view, and
            // must be a CiTextInput; its RequestFocus override forwards focus to its EditText.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Next && _nextFocus != 0)
                Platform.CurrentActivity.FindViewById<CiTextInput>(_nextFocus)?.RequestFocus();

            // Done hides the keyboard without moving focus.
            if(e.ActionId == Android.Views.InputMethods.ImeAction.Done)
                Context.HideSoftKeyboard(EditText);
        }

        private void UpdateVisibleStates()
        {
            if (_messagesEnabled)
            {
                // An empty error is Invisible and keeps its space. The hint is Gone when empty or
                // when it shares a side with a shown error, so the error takes its place.
                ErrorLabel.Visibility = string.IsNullOrEmpty(ErrorLabel.Text) ? ViewStates.Invisible : ViewStates.Visible;
                HintLabel.Visibility = string.IsNullOrEmpty(HintLabel.Text) || (SameSideMessages && ErrorHasMessage) ? ViewStates.Gone : ViewStates.Visible;
                PositionHintAndError();
            }
        }

        private void ErrorLabelOnClick(object sender, EventArgs e)
        {
            _onErrorLabelTappedCommand?.Execute();
        }

        private static void SetTextAlignment(TextView textView, Placement placement)
        {
            // Start and end follow the layout direction, so Left maps to the start edge, not a
            // fixed left edge.
            textView.TextAlignment = placement == Placement.Left ? TextAlignment.TextStart : TextAlignment.TextEnd;
        }
    }
}
