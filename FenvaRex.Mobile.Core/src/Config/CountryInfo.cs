/*
 * Country record for ICountryInfo. Every property is required, so initializers must set all six,
 * including both phone-length bounds.
 */
using FenvaRex.Domain.Models.Interfaces;
namespace FenvaRex.Mobile.Core.Config;

public class CountryInfo : ICountryInfo
{
    public required string Code { get; set; }

    public required string Name { get; set; }

    public required string DialingCode { get; set; }

    public required string Region { get; set; }

    public required int MinPhoneNumberLength { get; set; }

    public required int MaxPhoneNumberLength { get; set; }
}
