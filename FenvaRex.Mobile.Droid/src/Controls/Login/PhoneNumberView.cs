/*
 * A login control that shows a country dialing code beside a phone-number text field, with a clear
 * button and an error label, all bound through MvvmCross to an IPhoneNumberPO. The constructor
 * inflates the layout, looks up the child views, styles them and defers binding until a data
 * context arrives. Focus changes on the text field are written back to the bound object's Focused
 * flag and redraw the field's border and hint color. The border color depends on both focus and
 * ShowErrorMessage, so either one changing triggers a redraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Combinations;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using static FenvaRex.Mobile.Droid.Extensions.ContextExtensions;

namespace FenvaRex.Mobile.Droid.Controls.Login;

public class PhoneNumberView : ConstraintLayout, IMvxBindingContextOwner
{
    private CiTextView _countryCodeTextView;
    private EditText _phoneNumberTextInput;
    private CiButton _clearButton;
    private LinearLayout _phoneNumberContainer;
    private CiTextView _errorTextView;
    private bool _showErrorMessage;
    private int _maxPhoneNumberLength;

    public PhoneNumberView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        // The order matters: InitializeFields must fill the view fields before SetupViewProperties
        // and Bind use them.
        this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.phone_number_view, () =>
        {
            InitializeFields();
            SetupViewProperties();
            this.DelayBind(Bind);
        });
    }

    /// <summary>
    /// This is the JNI constructor the runtime uses when wrapping an existing Java instance; no
    /// layout is inflated and the view fields stay null here.
    /// </summary>
    protected PhoneNumberView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public int MaxPhoneNumberLength
    {
        get => _maxPhoneNumberLength;
        // The one-way binding from CountryInfoPO.MaxPhoneNumberLength feeds this setter, so the
        // input limit follows the selected country; it needs the text field to be initialized
        // first.
        set
        {
            _maxPhoneNumberLength = value;
            _phoneNumberTextInput.SetMaxLength(value);
        }
    }

    public LinearLayout CountryCodeContainer => FindViewById<LinearLayout>(Resource.Id.countryCodeContainer);

    [MvxSetToNullAfterBinding]
    public object DataContext
    {
        get => BindingContext?.DataContext;
        // Without a binding context, any assigned value is dropped.
        set
        {
            if (BindingContext != null)
                BindingContext.DataContext = value;
        }
    }
    public IMvxBindingContext BindingContext { get; set; }

    public bool ShowErrorMessage
    {
        get => _showErrorMessage;
        set
        {
            _showErrorMessage = value;
            _errorTextView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            // The border is redrawn at once with the current focus, so the error color appears or
            // clears without waiting for a focus change.
            UpdateBorder(_phoneNumberTextInput.HasFocus);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Bindings are removed only on managed disposal, before the base view releases its
            // Java peer.
            this.ClearAllBindings();
        }
        base.Dispose(disposing);
    }

    private void Bind()
    {
        using var bindingSet = this.CreateBindingSet<PhoneNumberView, IPhoneNumberPO>();
        bindingSet.Bind(_countryCodeTextView).For(v => v.Text).To(vm => vm.CountryInfoPO.FormattedDialingCode);
        // The text is bound two-way by property name, so typed digits update PhoneNumber and
        // ClearCommand's changes flow back.
        bindingSet.Bind(_phoneNumberTextInput).For("Text").To(vm => vm.PhoneNumber).TwoWay();
        // The clear button's visibility follows CanClearPhoneNumber through
        // BoolToInvisibleConverter.
        bindingSet.Bind(_clearButton).For(v => v.Visibility).To(vm => vm.CanClearPhoneNumber).WithConversion<BoolToInvisibleConverter>();
        bindingSet.Bind(this).For(v => v.MaxPhoneNumberLength).To(vm => vm.CountryInfoPO.MaxPhoneNumberLength).OneWay();
        bindingSet.Bind(_clearButton).To(vm => vm.ClearCommand);
        // Localized texts are bound OneTime because they are read once when binding starts.
        bindingSet.Bind(_phoneNumberTextInput).For(v => v.Hint).To(vm => vm.LocalizationProvider["EnterPhoneNumber"]).OneTime();
        bindingSet.Bind(this).For(v => v.ShowErrorMessage).To(vm => vm.ShowErrorMessage).OneWay();
        bindingSet.Bind(_errorTextView).For(v => v.Text).To(po => po.LocalizationProvider["InvalidPhoneNumber"]).OneTime();
    }

    private void InitializeFields()
    {
        _countryCodeTextView = FindViewById<CiTextView>(Resource.Id.countryCodeTextView);
        _phoneNumberTextInput = FindViewById<EditText>(Resource.Id.phoneNumberTextInput);
        _clearButton = FindViewById<CiButton>(Resource.Id.clearEditTextButton);
        _phoneNumberContainer = FindViewById<LinearLayout>(Resource.Id.phoneNumberContainer);
        _errorTextView = FindViewById<CiTextView>(Resource.Id.errorTextView);
    }

    private void SetupViewProperties()
    {
        // The country box gets 6 dp radii on its left corners and the phone box on its right
        // corners, so the two join into one rounded outline.
        CreateBorder(6, 0, 0, 6, CountryCodeContainer, "loginControlBorderColor");
        CreateBorder(0, 6, 6, 0, _phoneNumberContainer, "loginControlBorderColor");

        _phoneNumberTextInput.InputType = InputTypes.ClassPhone;
        _phoneNumberTextInput.Gravity = GravityFlags.CenterVertical;
        _phoneNumberTextInput.SetBackgroundTint("clearColor");
        var color = ThemeRepositoryLocator.Repository["mediumEmphasisTextColor"].ToAndroidColor();
        _phoneNumberTextInput.SetHintTextColor(Android.Content.Res.ColorStateList.ValueOf(color));
        _phoneNumberTextInput.SetTextColor("highEmphasisTextColor");
        _errorTextView.LabelStyle = LabelStyle.SizeSmallWidthNormalDarkError;
        // Unsubscribing first keeps the handler from being attached twice if this setup runs
        // again.
        _phoneNumberTextInput.FocusChange -= EditTextOnFocusChange;
        _phoneNumberTextInput.FocusChange += EditTextOnFocusChange;
    }

    /// <summary>
    /// This assumes DataContext is an IPhoneNumberPO by the time focus can change.
    /// </summary>
    private void EditTextOnFocusChange(object sender, FocusChangeEventArgs e)
    {
        (DataContext as IPhoneNumberPO).Focused = e.HasFocus;
        UpdateBorder(e.HasFocus);
        UpdatePlaceholderVisibility(e.HasFocus);
    }

    private void UpdateBorder(bool focusedView)
    {
        string borderColor;
        // Error state wins over focus: when ShowErrorMessage is true and the field is focused, the
        // error color is still used.
        if (ShowErrorMessage)
            borderColor = "loginPhoneNumberErrorTextColor";
        else
            borderColor = focusedView ? "loginControlActiveBorderColor" : "loginControlBorderColor";
        CreateBorder(0, 6, 6, 0, _phoneNumberContainer, borderColor);
    }

    private void UpdatePlaceholderVisibility(bool focused)
    {
        var color = ThemeRepositoryLocator.Repository["mediumEmphasisTextColor"].ToAndroidColor();
        // The hint is hidden while focused by making it transparent and returns to the
        // medium-emphasis color on blur.
        var finalColor = focused ? Color.Transparent : color;
        _phoneNumberTextInput.SetHintTextColor(finalColor);
    }

    private void CreateBorder(int topLeftRadius, int topRightRadius, int bottomRightRadius, int bottomLeftRadius, LinearLayout linearLayout, string borderColorKey = "loginControlBorderColor")
    {
        // All radii and the 1 dp stroke are converted to pixels, and the fill stays transparent so
        // only the colored outline shows.
        linearLayout.SetRoundedBackground(DpToPx(Context, topLeftRadius), DpToPx(Context, topRightRadius), DpToPx(Context, bottomRightRadius), DpToPx(Context, bottomLeftRadius),
            Color.Transparent, DpToPx(Context, 1), ThemeRepositoryLocator.Repository[borderColorKey].ToAndroidColor());
    }
}
