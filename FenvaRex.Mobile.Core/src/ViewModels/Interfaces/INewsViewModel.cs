/*
 * Contract for a news view model that is initialised with a market, exposes its news presentation
 * object and can serve as a collection item.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface INewsViewModel : IViewModelBase<IMarket>,
        ICollectionItem
    {
        INewsPO PresentationObject { get; }
    }
}
