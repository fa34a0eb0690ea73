/*
 * Carries the already chosen country into the countries list screen, along with a settable
 * callback typed to take that screen's result.
 */
namespace FenvaRex.Mobile.Core.ViewModels.LogIn;

using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

using System;
using System.Threading.Tasks;

public class CountriesViewModelParameter : ICountriesViewModelParameter
{
    public CountriesViewModelParameter(ICountryInfoPO selectedCountryInfoPO) =>
        SelectedCountry = selectedCountryInfoPO;

    public Func<ICountriesViewModelResult, Task> OnResult { get; set; }

    public ICountryInfoPO SelectedCountry { get; }
}
