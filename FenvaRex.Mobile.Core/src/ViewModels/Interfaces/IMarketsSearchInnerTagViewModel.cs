/*
 * Contract for the markets under one opened search tag, prepared with inner search parameters. It
 * joins the tag list base with a collection of popularity-type pages, one of them selected, and
 * adds a separate list of popular items.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.BusyHandlers;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Represents logic by displaying the available markets for opened tag
    /// </summary>
    public interface IMarketsSearchInnerTagViewModel : IViewModelBase<IMarketsSearchInnerParams>, IMarketsSearchTagsViewModel, ICollectionViewModel<IMarketsPopularityTypeViewModel>, ISelectableCollectionItemsHolder<IMarketsPopularityTypeViewModel>
    {
        ICiObservableCollection<IPOBase> PopularItems { get; }
        /// <summary>
        /// Each list has its own busy handler, so loading all markets and loading popular markets
        /// are tracked apart.
        /// </summary>
        AllMarketsBusyHandler AllMarketsBusyHandler { get; }
        PopularMarketsBusyHandler PopularMarketsBusyHandler { get; }
    }
}
