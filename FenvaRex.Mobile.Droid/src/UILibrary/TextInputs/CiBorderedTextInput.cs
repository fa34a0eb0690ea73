/*
 * A bordered Android text field built from an inflated layout: an EditText with a clear button,
 * above a message row that holds a hint label and an error label. Styled XML attributes are read
 * once in Initialize, then SetViews, SetViewsProperties and ApplyStyle run in that order, so the
 * child views exist before any property setter touches them. One TextInputState value, changed by
 * Enabled, Error and focus events, selects the fonts, colors and border color from the scheme of
 * the current style. Hint and Error text go to a message presenter, which is this control unless
 * messages are disabled. When this control is the presenter, label visibility and the side-by-side
 * label widths are recomputed on each message change and on resize.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.TextInput;
using FenvaRex.Mobile.Core.Services.Logging;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using FenvaRex.Mobile.Droid.Utilities;
using Java.Lang;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Commands;
using Exception = System.Exception;
using ResourceConstant = _Microsoft.Android.Resource.Designer.ResourceConstant;
using TextInputState = FenvaRex.Mobile.Core.Enums.UILibrary.TextInput.TextInputState;
using Debug = System.Diagnostics.Debug;

namespace FenvaRex.Mobile.Droid.UILibrary.TextInputs;

/// <summary>
/// The registered name is the Java class name that layouts and the Android runtime use for this
/// view.
/// </summary>
[Register("fenvarex.mobile.droid.uilibrary.CiBorderedTextInput")]
public class CiBorderedTextInput : LinearLayout, ICiViewBase, Core.Spotlight.ISpotlightPOHolder, Core.Interfaces.IMessagePresenter
{
    /// <summary>
    /// Value in dp, converted with DpToPx in GetClearButtonLayoutParams.
    /// </summary>
    private const int ClearMarginStart = 1;
    /// <summary>
    /// Default for ciMaxLength when the attribute is absent, passed unchanged to SetMaxLength.
    /// </summary>
    public const int NoLimit = -1;
    /// <summary>
    /// Read only through TopMargin.
    /// </summary>
    public const int MessagesMarginSpace = 16;
    /// <summary>
    /// A ratio of 0.5 gives the error and hint labels equal halves of the width when they sit on
    /// different sides.
    /// </summary>
    public const float DefaultErrorToHintRatio = 0.5f;
    private TextInputStyle _textInputStyle;
    private TextInputState _textInputState;
    private TextInputState _stateBeforeError;
    /// <summary>
    /// The error and hint placements set each label's text alignment, and the error placement also
    /// decides which label takes the left cell in PrepareDifferentSides.
    /// </summary>
    private Placement _errorPlacement;
    private Placement _hintPlacement;
    private int _maxLength;
    private Placement _inputAlignment;
    private bool _enabled = true;
    private Core.Interfaces.IMessagePresenter _messagePresenter;
    private string _hint;
    private string _error;
    /// <summary>
    /// True only while this control is its own presenter; UpdateVisibleStates does nothing
    /// otherwise.
    /// </summary>
    private bool _messagesEnabled;
    /// <summary>
    /// From ciDisableMessages, read once in SetViewsProperties.
    /// </summary>
    private bool _disableMessages;
    /// <summary>
    /// Resource id of the view to focus on the IME Next action; 0 means there is none.
    /// </summary>
    private int _nextFocus;
    private Core.PresentationObjects.Spotlight.Interfaces.ISpotlightPO _spotlightPO;
    private IMvxCommand _clickCommand;
    private IMvxAsyncCommand _onErrorLabelTappedCommand;
    
    /// <summary>
    /// Share of the width given to the error label. For example, with a Width of 400, a ratio of
    /// 0.3 and the error on the left, the error gets 120 px and the hint gets 280 px.
    /// </summary>
    public float ErrorToHintRatio { get; set; } = DefaultErrorToHintRatio;

    /// <summary>
    /// Layout inflated into this view by Initialize; it must contain every id looked up in
    /// SetViews.
    /// </summary>
    protected int CiTextInputLayout { get; set; } = Resource.Layout.ciBorderedTextInput;

    /// <summary>
    /// Without attributes every field keeps its type default, so _maxLength stays 0 rather than
    /// NoLimit, because NoLimit is only the fallback of the XML read.
    /// </summary>
    public CiBorderedTextInput(Context context) : base(context)
    {
        Initialize(context);
    }

    public CiBorderedTextInput(Context context, IAttributeSet attrs) :
        base(context, attrs)
    {
        Initialize(context, attrs);
    }

    public CiBorderedTextInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        Initialize(context, attrs, defStyleAttr);
    }

    public CiBorderedTextInput(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
    {
        Initialize(context, attrs, defStyleAttr, defStyleRes);
    }

    /// <summary>
    /// Used when the runtime wraps an existing Java instance. Initialize is not called, so the
    /// child view properties stay null, which is why OnDetachedFromWindow checks them.
    /// </summary>
    protected CiBorderedTextInput(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public RelativeLayout MessageLayout { get; set; }

    public TextView HintLabel { get; set; }

    public TextView ErrorLabel { get; set; }

    public EditText EditText { get; set; }

    public ImageButton ClearButton { get; set; }

    /// <summary>
    /// Clickable is only synced when ErrorLabel exists, so a value set before SetViews takes effect
    /// only through the null check in ErrorLabelOnClick.
    /// </summary>
    public IMvxAsyncCommand OnErrorLabelTappedCommand
    {
        get => _onErrorLabelTappedCommand;
        set
        {
            _onErrorLabelTappedCommand = value;
            if (ErrorLabel != null)
            {   
                ErrorLabel.Clickable = _onErrorLabelTappedCommand != null;
            }
        }
    }

    /// <summary>
    /// Each assignment restyles the whole control, even when the value does not change.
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
    /// Needs EditText, so it can only be set after SetViews.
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
        set
        {
            _inputAlignment = value;
            // Any value other than Left gives right gravity.
            EditText.Gravity = _inputAlignment == Placement.Left ? GravityFlags.Left : GravityFlags.Right;
        }
    }

    /// <summary>
    /// The state is derived from _error, not from the error label's text. Disabled always wins.
    /// Re-enabling goes back to Error if an error is still set, otherwise to None, so any
    /// focused state is dropped.
    /// </summary>
    public override bool Enabled
    {
        get => _enabled;
        set
        {
            TextInputState = !value ? TextInputState.Disabled : string.IsNullOrEmpty(_error) ? TextInputState.None : TextInputState.Error;
            base.Enabled = value;
            // Disabling the LinearLayout does not disable its children, so the inner EditText gets
            // its own flag.
            EditText.Enabled = value;
            _enabled = value;
        }
    }

    /// <summary>
    /// This and the next three properties read the labels' current text and alignment, not _hint or
    /// _error, so they reflect what was last shown.
    /// </summary>
    public bool HintHasMessage => !string.IsNullOrEmpty(HintLabel.Text);

    public bool ErrorHasMessage => !string.IsNullOrEmpty(ErrorLabel.Text);

    /// <summary>
    /// The alignments come from the placements, so Left and Right give TextStart and TextEnd, which
    /// count as different sides.
    /// </summary>
    public bool SameSideMessages => ErrorLabel.TextAlignment == HintLabel.TextAlignment;

    public bool DifferentSidesMessagesBothVisible => !SameSideMessages && HintHasMessage && ErrorHasMessage;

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
            _hint = value;
            // With no presenter, only the stored value changes.
            _messagePresenter?.ShowHint(value);
        }
    }

    /// <summary>
    /// Entering an error remembers the prior state and moves to FocusedWithError or Error depending
    /// on focus. Leaving an error gives Disabled, Focused or None from the current enabled and focus
    /// flags, so clearing the error cannot leave the field red. Replacing one non-empty error with
    /// another keeps the current state. Null and empty count as the same value, so going from one
    /// to the other does nothing.
    /// </summary>
    public string Error
    {
        get => _error;
        set
        {
            var currentErrorEmpty = string.IsNullOrEmpty(_error);
            var newErrorEmpty = string.IsNullOrEmpty(value);
            if (currentErrorEmpty && newErrorEmpty)
            {
                return;
            }

            if (currentErrorEmpty)
            {
                _stateBeforeError = TextInputState;
                TextInputState = EditText.IsFocused ? TextInputState.FocusedWithError : TextInputState.Error;
            }
            else if  (newErrorEmpty) 
            {
                // Leaving an error recomputes the state from the flags instead of restoring
                // _stateBeforeError.
                TextInputState = !_enabled ? TextInputState.Disabled : EditText.IsFocused ? TextInputState.Focused : TextInputState.None;
            }

            _error = value;
            // The presenter receives the raw value, which may be null when the error is cleared.
            _messagePresenter?.ShowError(value);
        }
    }

    public Core.PresentationObjects.Spotlight.Interfaces.ISpotlightPO SpotlightPO
    {
        // Created lazily on first read, so the getter never returns null.
        get => _spotlightPO ?? (_spotlightPO = new Core.PresentationObjects.Spotlight.SpotlightPO());
        set => _spotlightPO = value;
    }

    public IMvxCommand ClickCommand
    {
        get => _clickCommand;
        set
        {
            _clickCommand = value;
            // A non-null command turns the field into a tappable button that runs the command.
            // Setting null makes it editable again.
            EnableEditText(value is null);
        }
    }

    /// <summary>
    /// Used as raw pixels, not dp, for the gap between side-by-side labels.
    /// </summary>
    protected int EditTextPadding => 8;

    protected int TopMargin => MessagesMarginSpace;
    /// <summary>
    /// Applied in pixels as the message row's bottom margin.
    /// </summary>
    protected int ErrorSpace => 9;

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException if the style's color scheme lacks an
    /// entry for the current state.
    /// </summary>
    protected TextInputColorScheme CurrentColorScheme => ColorScheme[TextInputState];

    protected TextInputScheme CurrentScheme => Schemes.TextInput[TextInputStyle];

    private Dictionary<TextInputState, TextInputColorScheme> ColorScheme => Schemes.TextInput[TextInputStyle].TextInputColorScheme;

    public void DisableMessages()
    {
        SetMessagePresenter(null);
    }
    
    /// <summary>
    /// Any presenter other than this control hides all three message views for good. Passing this
    /// again does not make them visible until UpdateVisibleStates runs.
    /// </summary>
    public void SetMessagePresenter(Core.Interfaces.IMessagePresenter messagePresenter)
    {
        _messagePresenter = messagePresenter;
        _messagesEnabled = _messagePresenter == this;
        if (!_messagesEnabled)
        {
            HintLabel.Visibility = ViewStates.Gone;
            ErrorLabel.Visibility = ViewStates.Gone;
            MessageLayout.Visibility = ViewStates.Gone;
        }
    }
    
    /// <summary>
    /// Called by the TextInputState and TextInputStyle setters, so every state change refreshes the
    /// fonts, sizes, colors, border and clear button together.
    /// </summary>
    public void ApplyStyle(bool animate = false)
    {
        UpdateClearButtonVisibility();
        EditText.Typeface = Context.GetTypeface(CurrentScheme.TextFont);
        EditText.SetTextSize(ComplexUnitType.Sp, CurrentScheme.TextSize);
        var typeface = Context.GetTypeface(CurrentScheme.MessageFont);
        ErrorLabel.Typeface = typeface;
        ErrorLabel.SetTextSize(ComplexUnitType.Sp, CurrentScheme.MessageSize);
        HintLabel.Typeface = typeface;
        HintLabel.SetTextSize(ComplexUnitType.Sp, CurrentScheme.MessageSize);
        SetColors();
    }

    private void UpdateClearButtonVisibility()
    {
        // Visible only when there is text and the state is exactly Focused, so the button is
        // hidden in FocusedWithError.
        ClearButton.Visibility = !string.IsNullOrEmpty(EditText.Text) && TextInputState == TextInputState.Focused ? ViewStates.Visible : ViewStates.Gone;
    }
    public override bool RequestFocus(FocusSearchDirection direction, Rect previouslyFocusedRect)
    {
        // Focus requests go to the inner EditText, so focus moves land in the text field;
        // direction and rect are ignored.
        return EditText.RequestFocus();
    }
    
    /// <summary>
    /// Sets the placeholder color even in the Focused state; UpdatePlaceholderVisibility overrides
    /// it after focus changes.
    /// </summary>
    public virtual void SetColors()
    {
        HintLabel.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.MessageTextColor)));
        ErrorLabel.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.ErrorTextColor)));
        EditText.SetTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.InputTextColor)));
        EditText.SetHintTextColor(ColorStateList.ValueOf(GetColor(CurrentColorScheme.PlaceholderTextColor)));
        // A transparent EditText background lets the rounded border drawn on this layout show
        // through.
        EditText.SetBackgroundColor(Color.Transparent);
        UpdateBorderColor();
        EditText.TrySetCursorDrawable(GetColor(CurrentColorScheme.CaretColor));
    }

    public void ShowError(string error)
    {
        // Error text with HTML tags is shown as styled spans; plain text is set as it is.
        if (Core.Helpers.HtmlHelper.HasTags(error))
        {
            var spannable = HtmlParsingUtils.ParseToSpannableString(error);
            ErrorLabel.TextFormatted = spannable;
        }
        else
        {
            ErrorLabel.Text = error;
        }

        UpdateVisibleStates();
    }

    public void ShowHint(string hint)
    {
        HintLabel.Text = hint;
        UpdateVisibleStates();
    }
    protected Color GetColor(string colorKey)
    {
        // Colors come from the shared theme repository by key and are converted to Android colors.
        return Core.Services.Themes.ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor();
    }

    protected virtual void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
    {
        if (attrs != null)
        {
            // Attributes from XML, the default style attribute and the default style resource are
            // merged here. The fields are set directly, without their setters, because the child
            // views do not exist yet.
            TypedArray styledAttributes =
                Context.Theme.ObtainStyledAttributes(attrs, ResourceConstant.Styleable.CiTextInput,
                    defStyleAttr,
                    defStyleRes);

            _textInputStyle = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ciTextInputStyle, TextInputStyle.Default);
            _errorPlacement = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ciErrorPlacement, Placement.Left);
            _hintPlacement = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ciHintPlacement, Placement.Left);
            _maxLength = styledAttributes.GetInteger(Resource.Styleable.CiTextInput_ciMaxLength, NoLimit);
            ErrorToHintRatio = styledAttributes.GetFloat(Resource.Styleable.CiTextInput_ciErrorToHintRatio, ErrorToHintRatio);
            _inputAlignment = styledAttributes.GetEnum(Resource.Styleable.CiTextInput_ciInputAlignment, Placement.Left);
            _enabled = styledAttributes.GetBoolean(Resource.Styleable.CiTextInput_ciEnabled, true);
            _disableMessages = styledAttributes.GetBoolean(Resource.Styleable.CiTextInput_ciDisableMessages, false);
            _nextFocus = styledAttributes.GetResourceId(Resource.Styleable.CiTextInput_ciNextFocus, 0);

            // The TypedArray must be recycled after reading so the system can reuse it.
            styledAttributes.Recycle();
        }

        // Inflating with this as root adds the layout's views directly as children of this
        // LinearLayout.
        var inflater = (LayoutInflater)context.GetSystemService("layout_inflater");
        inflater.Inflate(CiTextInputLayout, this);

        // -2 is WRAP_CONTENT for the width and -1 is MATCH_PARENT for the height.
        LayoutParameters = new LayoutParams(-2, -1);
        Orientation = Orientation.Vertical;

        SetViews();
        SetViewsProperties();
        ApplyStyle();
    }

    protected virtual void SetViews()
    {
        EditText = FindViewById<EditText>(Resource.Id.editText);
        MessageLayout = FindViewById<RelativeLayout>(Resource.Id.messageLayout);
        ErrorLabel = FindViewById<TextView>(Resource.Id.errorLabel);
        HintLabel = FindViewById<TextView>(Resource.Id.hintLabel);
        ClearButton = FindViewById<ImageButton>(Resource.Id.clearImageButton);
    }

    protected virtual void SetViewsProperties()
    {
        var closeDrawable = Context.GetDrawable("Close");
        ClearButton.SetImageDrawable(closeDrawable);
        // The tint uses the color scheme in effect at construction; later state changes do not
        // retint the clear button.
        ClearButton.SetTintColor(CurrentColorScheme.UnderlineColor);
        ClearButton.SetBackgroundColor(Color.Transparent);
        ClearButton.LayoutParameters = GetClearButtonLayoutParams();

        int padding = Context.DpToPx(12);
        // The end padding is 0, so the clear button's own margin sets its distance from the edge.
        SetPadding(padding, padding, 0, padding);

        // Running the setters again pushes the XML values into the child views. Enabled also sets
        // the first state, Disabled or None.
        InputAlignment = _inputAlignment;
        MaxLength = _maxLength;
        Enabled = _enabled;
        EditText.SetPadding(0, 0, 0, 0);
        EditText.InputType = InputTypes.TextFlagNoSuggestions;
        // MessageSize is treated as dp here, so the message row keeps its height even when both
        // labels are gone.
        MessageLayout.SetMinimumHeight(Context.DpToPx((int)CurrentScheme.MessageSize));
        var lp = (LinearLayout.LayoutParams)MessageLayout.LayoutParameters;
        lp.BottomMargin = ErrorSpace;
        MessageLayout.LayoutParameters = lp;
        SetTextAlignment(HintLabel, _hintPlacement);
        SetTextAlignment(ErrorLabel, _errorPlacement);

        if (_disableMessages)
        {
            DisableMessages();
        }
        else
        {
            SetMessagePresenter(this);
        }
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();

        // Handlers are added on attach and removed on detach, so attaching again does not register
        // them twice.
        EditText.EditorAction += EditTextOnEditorAction;
        EditText.FocusChange += EditTextOnFocusChange;
        EditText.TextChanged += EditTextTextChanged;

        ErrorLabel.Click += ErrorLabelOnClick;
        ClearButton.Click += ClearButtonOnClick;

        // The side-by-side layout splits the current Width, so it is computed here, again when
        // the size changes, and whenever a message changes.
        PositionHintAndError();
    }

    protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
    {
        base.OnSizeChanged(w, h, oldw, oldh);
        // Posting defers the work until after the current layout pass, so Width already holds the
        // new size.
        Post(PositionHintAndError);
    }

    protected override void OnDetachedFromWindow()
    {
        // Each view is null-checked because the JNI constructor skips Initialize.
        if (EditText is not null)
        {
            EditText.FocusChange -= EditTextOnFocusChange;
            EditText.EditorAction -= EditTextOnEditorAction;
            EditText.TextChanged -= EditTextTextChanged;
        }

        if (ErrorLabel is not null)
        {
            ErrorLabel.Click -= ErrorLabelOnClick;
        }
        
        if (ClearButton is not null)
        {
            ClearButton.Click -= ClearButtonOnClick;
        }

        base.OnDetachedFromWindow();
    }

    private void EnableEditText(bool enable)
    {
        // A command-driven field cannot take focus, so the keyboard never opens and the tap
        // reaches the Click handler.
        EditText.Focusable = enable;
        EditText.FocusableInTouchMode = enable;
        EditText.Clickable = !enable;

        // The handler is always removed before it is added, so calling this repeatedly attaches it
        // at most once.
        EditText.Click -= OnClick;

        if (!enable)
        {
            EditText.Click += OnClick;
        }
    }
    
    private void OnClick(object sender, EventArgs e)
    {
        _clickCommand?.Execute();
    }

    private void PositionHintAndError()
    {
        // The column split is used only when the labels are on different sides and both have text;
        // otherwise both labels span the full width.
        if (DifferentSidesMessagesBothVisible)
        {
            PrepareDifferentSides();
            return;
        }

        PrepareSameSide();
    }
    
    private void PrepareDifferentSides()
    {
        var leftTextView = _errorPlacement == Placement.Left ? ErrorLabel : HintLabel;
        var rightTextView = _errorPlacement == Placement.Right ? ErrorLabel : HintLabel;

        // With the error on the right and a ratio of 0.3, the left hint cell gets 0.7, which is
        // 280 px of 400, and the right error cell gets the remaining 120 px.
        var precentage = _errorPlacement == Placement.Left ? ErrorToHintRatio : 1 - ErrorToHintRatio;
        var leftViewWidth = (int)(Width * precentage);
        // -2 is WRAP_CONTENT for the height; the widths are computed pixels.
        var leftCellLp = new RelativeLayout.LayoutParams(leftViewWidth, -2);

        leftCellLp.AddRule(LayoutRules.AlignParentStart);
        leftCellLp.AddRule(LayoutRules.Below, EditText.Id);
        leftCellLp.MarginEnd = EditTextPadding;

        var rightCellLp = new RelativeLayout.LayoutParams(Width - leftViewWidth, -2);
        rightCellLp.AddRule(LayoutRules.AlignParentEnd);
        rightCellLp.AddRule(LayoutRules.Below, EditText.Id);
        rightCellLp.MarginStart = EditTextPadding;

        leftTextView.LayoutParameters = leftCellLp;
        rightTextView.LayoutParameters = rightCellLp;
    }

    private void PrepareSameSide()
    {
        // Both labels share one LayoutParams object across the full width. They do not overlap
        // because UpdateVisibleStates hides the hint whenever an error is shown on the same side.
        var cellLp = new RelativeLayout.LayoutParams(-1, -2);
        cellLp.AddRule(LayoutRules.AlignParentStart);
        cellLp.AddRule(LayoutRules.AlignParentEnd);
        cellLp.AddRule(LayoutRules.Below, EditText.Id);

        ErrorLabel.LayoutParameters = cellLp;
        HintLabel.LayoutParameters = cellLp;
    }

    private void EditTextOnFocusChange(object sender, FocusChangeEventArgs e)
    {
        // Only None and Error change on focus gain, and only Focused and FocusedWithError change
        // on loss, so a Disabled field stays Disabled.
        if (e.HasFocus)
        {
            if (TextInputState == TextInputState.None)
            {
                TextInputState = TextInputState.Focused;
            }
            else if (TextInputState == TextInputState.Error)
            {
                TextInputState = TextInputState.FocusedWithError;
            }
        }
        else
        {
            if (TextInputState == TextInputState.Focused)
            {
                TextInputState = TextInputState.None;
            }
            else if (TextInputState == TextInputState.FocusedWithError)
            {
                TextInputState = TextInputState.Error;
            }
        }
        // Runs after the state change, so the placeholder follows the new state.
        UpdatePlaceholderVisibility();
    }

    private void UpdatePlaceholderVisibility()
    {
        // The placeholder is hidden only in the Focused state; FocusedWithError still shows it in
        // the scheme color.
        var colorStateList = ColorStateList.ValueOf(TextInputState == TextInputState.Focused ? Color.Transparent : GetColor(CurrentColorScheme.PlaceholderTextColor));
        EditText.SetHintTextColor(colorStateList);
    }

    private void EditTextOnEditorAction(object sender, TextView.EditorActionEventArgs e)
    {
        // The target id is looked up in the current activity, and only the two input view types
        // get focus; any other view is ignored.
        if (e.ActionId is ImeAction.Next && _nextFocus != 0)
        {
            var view = Platform.CurrentActivity.FindViewById<View>(_nextFocus);
            (view as CiTextInput)?.RequestFocus();
            (view as CiBorderedTextInput)?.RequestFocus();
        }
        if (e.ActionId is ImeAction.Done)
        {
            // The Done action hides the keyboard but keeps focus, so the state stays Focused.
            Context.HideSoftKeyboard(EditText);
        }
    }

    private void EditTextTextChanged(object sender, Android.Text.TextChangedEventArgs e)
    {
        // The clear button appears and disappears as text is typed or cleared.
        UpdateClearButtonVisibility();
    }

    private void UpdateVisibleStates()
    {
        if (_messagesEnabled)
        {
            ErrorLabel.Visibility = string.IsNullOrEmpty(ErrorLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            // The error always has priority. A hint on the same side is hidden while an error is
            // shown, while a hint on the other side stays visible next to it.
            HintLabel.Visibility = string.IsNullOrEmpty(HintLabel.Text) || (SameSideMessages && ErrorHasMessage) 
                ? ViewStates.Gone : ViewStates.Visible;
            PositionHintAndError();
        }
    }

    private void ErrorLabelOnClick(object sender, EventArgs e)
    {
        _onErrorLabelTappedCommand?.Execute();
    }
    
    private void ClearButtonOnClick(object sender, EventArgs e)
    {
        // Clearing the text raises TextChanged, which hides the clear button again.
        EditText.Text = string.Empty;
    }
    
    private static void SetTextAlignment(TextView textView, Placement placement)
    {
        textView.TextAlignment = placement == Placement.Left ? TextAlignment.TextStart : TextAlignment.TextEnd;
    }

    protected virtual RelativeLayout.LayoutParams GetClearButtonLayoutParams()
    {
        // The height is the scheme icon size in dp and the width wraps the drawable; the button is
        // centered vertically at the end of its RelativeLayout parent.
        var lp = new RelativeLayout.LayoutParams(-2, Context.DpToPx((int)CurrentScheme.IconSize));
        lp.AddRule(LayoutRules.CenterVertical);
        lp.AddRule(LayoutRules.AlignParentEnd);
        lp.MarginEnd = Context.DpToPx(CurrentScheme.IconRightMargin);
        lp.MarginStart = Context.DpToPx(ClearMarginStart);
        return lp;
    }
    
    private void UpdateBorderColor()
    {
        // Disabled and None fall through to the default border key; both error states share one
        // color.
        var colorKey = TextInputState switch
        {
            TextInputState.Focused => "loginControlActiveBorderColor",
            TextInputState.Error or TextInputState.FocusedWithError => "loginPhoneNumberErrorTextColor",
            _ => "loginControlBorderColor"
        };
        
        int borderSizePixel = Context.DpToPx(6);
        // The background is redrawn with a transparent fill and a 1 dp stroke in the chosen color;
        // the 6 dp value is passed for all four leading size arguments.
        this.SetRoundedBackground(borderSizePixel, borderSizePixel, borderSizePixel, borderSizePixel, (int)Color.Transparent, Context.DpToPx(1), (int)GetColor(colorKey));
    }
}
