/*
 * Describes one selectable country for phone login: its code, localized name, dialing code and the
 * allowed length range for a local number.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Login;

public class CountryInfoPO : POBase, ICountryInfoPO
{
    private bool _isSelected;
    public CountryInfoPO(string code, string name, string dialingCode, int minPhoneNumberLength, int maxPhoneNumberLength)
    {
        Code = code;
        Name = name;
        DialingCode = dialingCode;
        MinPhoneNumberLength = minPhoneNumberLength;
        MaxPhoneNumberLength = maxPhoneNumberLength;
    }

    public string Code { get; }
    public string Name { get; }
    public string DialingCode { get; }
    public int MinPhoneNumberLength { get; }
    public int MaxPhoneNumberLength { get; }

    /// <summary>
    /// Name is used as a key into LocalizationProvider; a dialing code "44" renders as "(+44)"
    /// after the localized name.
    /// </summary>
    public string FormattedCountryWithDialingCode => $"{LocalizationProvider[Name]} ({FormattedDialingCode})";
    public string FormattedDialingCode => $"+{DialingCode}";
    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            // Notifies only on a real change so that selection bindings do not refire.
            if (_isSelected == value) return;
            _isSelected = value;
            RaisePropertyChanged(nameof(IsSelected));
        }
    }
}
