using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.Collections.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    /// <summary>
    /// Holds the tab items of the market overview and the selected one.
    /// </summary>
    public class MarketOverviewTabsPO : MvxNotifyPropertyChanged, IMarketOverviewTabsPO
    {
        private readonly ICiObservableCollection<IPOBase> _collectionItems;
        private IPOBase _selectedCollectionItem;

        /// <summary>
        /// analyticsService and selectedItemIndex are accepted but not used here, so the selection
        /// starts as null.
        /// </summary>
        public MarketOverviewTabsPO(ICiObservableCollection<IPOBase> collectionItems,
            IAnalyticsService analyticsService, int selectedItemIndex = 0)
        {
            _collectionItems = collectionItems;
        }

        public ICiObservableCollection<IPOBase> CollectionItems => _collectionItems;

        /// <summary>
        /// Write-only so views can push the current tab; reads go through the binding notification
        /// only.
        /// </summary>
        public IPOBase SelectedCollectionItem
        {
            get => _selectedCollectionItem;
            set => SetProperty(ref _selectedCollectionItem, value);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
