/*
 * Wraps the country chosen on the countries screen, fixed once at construction.
 */
namespace FenvaRex.Mobile.Core.ViewModels.LogIn;

using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;


public class CountriesViewModelResult : ICountriesViewModelResult
{
    public CountriesViewModelResult(ICountryInfoPO countryInfoPO) => CountryInfoPO = countryInfoPO;

    public ICountryInfoPO CountryInfoPO { get; }
}
