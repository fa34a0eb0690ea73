/*
 * Contract for one popularity-type page of markets, shown as a collection item, holding market POs
 * and a command that takes the chosen one.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketsPopularityTypeViewModel : IViewModelBase, ICollectionItem
    {
        IMvxCommand<IMarketPO> MarketSelectedCommand { get; }
        ICiObservableCollection<IMarketPO> Items { get; }

        /// <summary>
        /// IMarketsSearchInnerTagViewModel holds these pages as selectable items, so selection is
        /// set through this method instead of a settable property.
        /// </summary>
        void SetSelected(bool selected);
    }
}
