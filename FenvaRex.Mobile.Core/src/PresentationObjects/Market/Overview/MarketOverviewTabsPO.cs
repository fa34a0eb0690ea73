/*
 * Holds the tabs of the market overview and the one currently selected. Changing the selection
 * notifies bound views. The tab collection reference is set once at construction.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public partial class MarketOverviewTabsPO : MvxNotifyPropertyChanged, IMarketOverviewTabsPO
    {
        private readonly ICiObservableCollection<IPOBase> _collectionItems;
        private IPOBase _selectedCollectionItem;

        /// <summary>
        /// The selection starts at selectedItemIndex, or null when there is no item at that index.
        /// </summary>
        public MarketOverviewTabsPO(ICiObservableCollection<IPOBase> collectionItems,
            IAnalyticsService analyticsService, int selectedItemIndex = 0)
        {
            _collectionItems = collectionItems;
            // Only an index at or past the end gives null; a negative index is not checked before
            // the lookup. With three items, index 3 gives null and index 1 selects the second
            // item.
            _selectedCollectionItem = selectedItemIndex < collectionItems.Count ? collectionItems[selectedItemIndex] : null;
        }

        public ICiObservableCollection<IPOBase> CollectionItems => _collectionItems;

        public IPOBase SelectedCollectionItem
        {
            get => _selectedCollectionItem;
            // Notifies only when the new value differs from the current one.
            set => SetProperty(ref _selectedCollectionItem, value);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Empty hook for subclasses to override; the public Dispose always passes true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
