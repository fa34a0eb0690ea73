/*
 * Binds three outlet search bars to a view model. The inactive bar uses the inactive list and its
 * own selection interaction, while both active bars share the active list. The bar without filters
 * binds option visibility instead of a selection interaction. Placeholder texts are set directly
 * after the bindings are declared.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.DataSources.TableSources.UILibrary;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;


namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibrarySearchBarViewController")]
    public class UILibrarySearchBarViewController : ViewControllerBase<UILibrarySearchBarViewModel>
    {
        [Outlet]
        CiSearchBar SearchBarActive { get; set; }
        [Outlet]
        CiSearchBar SearchBarActiveWithoutFilters { get; set; }
        [Outlet]
        CiSearchBar SearchBarInactive { get; set; }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibrarySearchBarViewModel> set)
        {
            // Each bar gets its own items source and interaction bindings, so the bars can be
            // driven independently.
            set.Bind(SearchBarInactive).For(v => v.ItemsDataSource).To(viewModel => viewModel.SearchListViewModelInactive);
            set.Bind(SearchBarInactive).For(v => v.SelectListInteraction).To(viewModel => viewModel.SelectInactiveListItemInteractionRequest);

            set.Bind(SearchBarActive).For(v => v.ItemsDataSource).To(viewModel => viewModel.SearchListViewModelActive);
            set.Bind(SearchBarActive).For(v => v.SelectListInteraction).To(viewModel => viewModel.SelectActiveListItemInteractionRequest);

            set.Bind(SearchBarActiveWithoutFilters).For(v => v.ItemsDataSource).To(viewModel => viewModel.SearchListViewModelActive);
            set.Bind(SearchBarActiveWithoutFilters).For(v => v.IsSearchOptionsVisible).To(viewModel => viewModel.IsSearchOptionsVisible);

            SearchBarInactive.PlaceholderText = new NSAttributedString("Pick an instrument");
            SearchBarActive.PlaceholderText = new NSAttributedString("Search for instruments");
            SearchBarActiveWithoutFilters.PlaceholderText = new NSAttributedString("Search for instruments");
        }

        /// <summary>
        /// Disposes the three search-bar outlets, skipping any that are null.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            SearchBarActive?.Dispose();
            SearchBarActiveWithoutFilters?.Dispose();
            SearchBarInactive?.Dispose();
        }
    }
}
