/*
 * Country record with code, name, region, dialing code and phone number length bounds.
 */
namespace FenvaRex.Domain.Models.Interfaces;

public interface ICountryInfo
{
    string Code { get; set; }
    string Name { get; set; }
    string DialingCode { get; set; }
    string Region { get; set; }
    int MinPhoneNumberLength { get; set; }
    int MaxPhoneNumberLength { get; set; }
}
