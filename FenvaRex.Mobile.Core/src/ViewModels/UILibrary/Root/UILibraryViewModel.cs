/*
 * Builds the menu for the UI library showcase. The constructor calls Add once for each showcase
 * page, fourteen in all. Add stores a display title and an async command in Items, and the command
 * navigates to that page's view model.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary.Root
{
    [Title("UILibrary")]
    public class UILibraryViewModel : ViewModelBase
    {
        /// <summary>
        /// One entry per showcase page; tapping an entry opens its page.
        /// </summary>
        public ICiObservableCollection<UILibraryNavigationItemPO> Items { get; private set; } = new CiObservableCollection<UILibraryNavigationItemPO>();

        public UILibraryViewModel()
        {
            // Items keeps the order of these calls, so reordering them reorders the menu. Add does
            // not check for repeats, so adding a view model twice gives two entries.
            Add<UILibraryAccordionViewModel>("Accordions");
            Add<UILibraryBannersViewModel>("Banners");
            Add<UILibraryButtonsViewModel>("Buttons");
            Add<UILibraryColorPaletteViewModel>("ColourPalette");
            Add<UILibraryDialogsViewModel>("Dialogs");
            Add<UILibraryIconsViewModel>("Icons");
            Add<UILibraryInfiniteScrollListViewViewModel>("InfiniteScrollListView");
            Add<UILibraryLabelsViewModel>("Labels");
            Add<UILibrarySearchBarViewModel>("SearchBar");
            Add<UILibrarySegmentedControlsViewModel>("SegmentedControls");
            Add<UILibrarySelectorsViewModel>("Selectors");
            Add<UILibrarySimulationBarViewModel>("SimulationBar");
            Add<UILibrarySnackbarsViewModel>("Snackbars");
            Add<UILibraryTextInputViewModel>("TextInputs");
        }

        /// <summary>
        /// The lambda reads NavigationService only when the command runs, not when the item is
        /// created.
        /// </summary>
        private void Add<TViewModel>(string title) where TViewModel : IMvxViewModel
            => Items.Add(new UILibraryNavigationItemPO(new MvxAsyncCommand(() => NavigationService.Navigate<TViewModel>()), title));
    }
}
