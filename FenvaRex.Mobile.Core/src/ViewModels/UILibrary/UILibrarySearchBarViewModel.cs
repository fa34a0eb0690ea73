/*
 * Backs a search bar demo with two fixed placeholders, two query strings and back and filters
 * commands. BackCommand starts as the base CloseCommand, and FiltersCommand stays null until it is
 * assigned. The query setters only store the value and raise no change notification.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("SearchBar")]
    public class UILibrarySearchBarViewModel : ViewModelBase
    {
        private string _query;
        private string _query2;
        private IMvxAsyncCommand _backCommand;
        private IMvxAsyncCommand _filtersCommand;

        public UILibrarySearchBarViewModel()
        {
            // This copies the CloseCommand reference once, so assigning a new BackCommand later
            // leaves CloseCommand itself unchanged.
            _backCommand = CloseCommand;
        }

        public IMvxAsyncCommand BackCommand { get => _backCommand; set => _backCommand = value; }
        public IMvxAsyncCommand FiltersCommand { get => _filtersCommand; set => _filtersCommand = value; }

        public string InactivePlaceholder => "SearchBar";
        public string ActivePlaceholder => "Search markets";

        public string Query { get => _query; set => _query = value; }
        public string Query2 { get => _query2; set => _query2 = value; }
    }
}
