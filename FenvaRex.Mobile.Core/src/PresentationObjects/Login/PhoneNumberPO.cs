/*
 * Holds the phone number input for login. It validates the number against the chosen country's
 * length range, decides when to show an error, and raises PhoneNumberChanged after every edit.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Login;

public class PhoneNumberPO : POBase, IPhoneNumberPO
{
    private MvxCommand _clearCommand;
    private string _phoneNumber;
    private ICountryInfoPO _countryInfoPO;
    private bool _focused;
    private bool _validPhoneNumber;
    private bool _showErrorMessage;

    public event EventHandler PhoneNumberChanged;

    public ICountryInfoPO CountryInfoPO
    {
        get => _countryInfoPO;
        set
        {
            if (Equals(_countryInfoPO, value)) return;
            _countryInfoPO = value;
            RaisePropertyChanged(nameof(LoginPhoneNumber));
            RaisePropertyChanged(nameof(CountryInfoPO));
            // Switching country wipes the typed number, because its valid length depends on the
            // country.
            ClearPhoneNumber();
        }
    }

    public string PhoneNumber
    {
        get => _phoneNumber;
        set
        {
            if (string.Equals(_phoneNumber, value, StringComparison.Ordinal)) return;
            _phoneNumber = value;
            RaisePropertyChanged(nameof(LoginPhoneNumber));
            RaisePropertyChanged(nameof(CanClearPhoneNumber));
            RaisePropertyChanged(nameof(PhoneNumber));     
            // Verification runs before PhoneNumberChanged, so subscribers already see the updated
            // ValidPhoneNumber and ShowErrorMessage.
            VerifyPhoneNumber();
            PhoneNumberChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The dialing code is joined without a plus, so "44" and "123456" give "44123456". With no
    /// country the result is just the number, since null concatenates as empty.
    /// </summary>
    public string LoginPhoneNumber => CountryInfoPO?.DialingCode + PhoneNumber;

    public bool ValidPhoneNumber
    {
        get => _validPhoneNumber;
        private set
        {
            if (_validPhoneNumber == value)
                return;
            _validPhoneNumber = value;
            RaisePropertyChanged(nameof(ValidPhoneNumber));
        }
    }

    public bool ShowErrorMessage
    {
        get => _showErrorMessage;
        private set
        {
            if (_showErrorMessage == value)
                return;
            _showErrorMessage = value;
            RaisePropertyChanged(nameof(ShowErrorMessage));
        }
    }
    public bool CanClearPhoneNumber => Focused && !string.IsNullOrEmpty(PhoneNumber);

    public MvxCommand ClearCommand => _clearCommand ?? (_clearCommand = new MvxCommand(ClearPhoneNumber));

    public bool Focused
    {
        get => _focused;
        set
        {
            if (_focused == value) 
                return;
            _focused = value;
            RaisePropertyChanged(nameof(CanClearPhoneNumber));
            RaisePropertyChanged(nameof(Focused));
            VerifyPhoneNumber();
        }
    }

    private void VerifyPhoneNumber()
    {
        if (string.IsNullOrEmpty(PhoneNumber) || CountryInfoPO == null)
        {
            ValidPhoneNumber = false;
            ShowErrorMessage = false;
            return;
        }

        // For example, with a range of 9 to 10, "12345" is invalid while "123456789" is valid.
        ValidPhoneNumber = PhoneNumber.Length <= CountryInfoPO.MaxPhoneNumberLength
                           && PhoneNumber.Length >= CountryInfoPO.MinPhoneNumberLength
                           && PhoneNumber.All(char.IsDigit);

        // While the field is focused, only non-digit characters show an error, so a short number
        // such as "12345" stays quiet until focus leaves and then shows one; "12a" shows an error
        // at once.
        ShowErrorMessage = !Focused
            ? !ValidPhoneNumber
            : !PhoneNumber.All(char.IsDigit);
    }

    private void ClearPhoneNumber()
    {
        PhoneNumber = string.Empty;
        // Set explicitly because the PhoneNumber setter returns early when the number is already
        // empty, which skips verification.
        ValidPhoneNumber = false;
        ShowErrorMessage = false;
    }
}
