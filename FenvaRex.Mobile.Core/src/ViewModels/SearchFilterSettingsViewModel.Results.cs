namespace FenvaRex.Mobile.Core.ViewModels
{
    using FenvaRex.Domain.Inputs.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Interfaces;
    using MvvmCross.Commands;

    /// <summary>
    /// What the filter screen hands on: its settings to the search screen when it closes, and its
    /// rows filled (the sub-categories, then the settings they show) as the view shows them.
    /// </summary>
    public partial class SearchFilterSettingsViewModel
    {
        IFilterSettings IFilterSettingsMarketsViewModel.Settings
        {
            get => _filterSettings;
            set => Settings = value;
        }

        private IMvxAsyncCommand PrepareItemsCommand() => new MvxAsyncCommand(async () =>
        {
            await ((IMvxAsyncCommand)InitializeSettingsCommand).ExecuteAsync();
            await ((IMvxAsyncCommand)GetSettingsCommand).ExecuteAsync();
        });

        private void Close(SearchFilterSettingsViewModel viewModel) =>
            NavigationService.Close(viewModel, viewModel._filterSettings);
    }
}
