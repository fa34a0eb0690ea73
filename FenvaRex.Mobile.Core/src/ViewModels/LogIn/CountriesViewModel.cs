/*
 * Lets the user pick a country from a list and returns that choice to the caller. Prepare takes
 * the preselected country from the navigation parameter. InitializeViewModel then passes it to the
 * prepare-countries action to build the list. The close command wraps whatever SelectedCountry
 * holds at that moment in a result and closes the screen with it.
 */
namespace FenvaRex.Mobile.Core.ViewModels.LogIn;

using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

using System.Collections.Generic;
using MvvmCross.Commands;
using System.Threading.Tasks;

public class CountriesViewModel : ResultViewModelBase<ICountriesViewModelParameter, ICountriesViewModelResult>,
    ICountriesViewModel
{
    private readonly IPrepareCountriesAction _prepareCountriesAction;
    private IEnumerable<PresentationObjects.Login.Interfaces.ICountryInfoPO> _countries;
    private PresentationObjects.Login.Interfaces.ICountryInfoPO _selectedCountry;

    public CountriesViewModel(IPrepareCountriesAction prepareCountriesAction)
    {
        _prepareCountriesAction = prepareCountriesAction;
        // Closing always builds a result, even if the user never changed the selection, so in that
        // case the caller gets back the country it passed in.
        CloseCountriesListCommand = new MvxAsyncCommand(async () =>
        {
            var result = new CountriesViewModelResult(SelectedCountry);
            await NavigationService.Close(this, result);
        });
    }

    public IEnumerable<PresentationObjects.Login.Interfaces.ICountryInfoPO> Countries
    {
        get => _countries;
        private set => SetProperty(ref _countries, value);
    }

    public PresentationObjects.Login.Interfaces.ICountryInfoPO SelectedCountry
    {
        get => _selectedCountry;
        set => SetProperty(ref _selectedCountry, value);
    }

    public IMvxAsyncCommand CloseCountriesListCommand { get; }

    public override void Prepare(ICountriesViewModelParameter parameter)
    {
        base.Prepare(parameter);
        SelectedCountry = parameter.SelectedCountry;
    }

    protected override async Task InitializeViewModel()
    {
        // Runs after Prepare in the view model lifecycle, so SelectedCountry already holds the
        // parameter's country here.
        var countries = await _prepareCountriesAction.ExecuteGuarded(SelectedCountry);

        Countries = countries;
    }
}
