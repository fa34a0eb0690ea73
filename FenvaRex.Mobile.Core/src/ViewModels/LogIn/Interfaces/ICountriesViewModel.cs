/*
 * Country picker screen that takes a parameter and returns a result. It lists the countries, holds
 * the selected one, and offers a command that closes the list.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

public interface ICountriesViewModel :
    IResultViewModelBase<ICountriesViewModelParameter, ICountriesViewModelResult>
{
    IEnumerable<ICountryInfoPO> Countries { get; }
    ICountryInfoPO SelectedCountry { get; set; }
    IMvxAsyncCommand CloseCountriesListCommand { get; }
}
