/*
 * Input to the country picker: the currently selected country, tied to the picker's result type.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

public interface ICountriesViewModelParameter : IResultParameter<ICountriesViewModelResult>
{
    ICountryInfoPO SelectedCountry { get; }
}
