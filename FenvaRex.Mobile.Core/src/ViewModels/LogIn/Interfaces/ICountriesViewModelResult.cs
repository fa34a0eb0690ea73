/*
 * Output of the country picker: the country chosen when it closes.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

public interface ICountriesViewModelResult
{
    ICountryInfoPO CountryInfoPO { get; }
}
