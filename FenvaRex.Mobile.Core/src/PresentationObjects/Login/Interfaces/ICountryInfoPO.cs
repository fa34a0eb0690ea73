/*
 * Presentation contract for one country in the login picker: code, name, dialing code with
 * formatted forms, phone number length limits, and a settable selection flag.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;

public interface ICountryInfoPO : IPOBase
{
    string Code { get; }
    string Name { get; }
    string DialingCode { get; }
    string FormattedCountryWithDialingCode { get; }
    string FormattedDialingCode { get; }
    bool IsSelected { get; set; }

    int MinPhoneNumberLength { get; }
    int MaxPhoneNumberLength { get; }
}
