using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    /// <summary>
    /// Gallery page for the infinite scroll list view, bound to items, a load-more command and a
    /// loading flag.
    /// </summary>
    [TitleText("Infinite Scroll List View")]
    public class UILibraryInfiniteScrollListViewViewModel : ViewModelBase
    {
        private ICiObservableCollection<string> _items;
        private IMvxAsyncCommand _loadMoreItemsCommand;
        private bool _isLoadingMoreItems;

        public UILibraryInfiniteScrollListViewViewModel()
        {
        }

        public ICiObservableCollection<string> Items
        {
            set
            {
                _items = value;
                // The collection is replaced as a whole, so the change is raised for the list view
                // to rebind.
                RaisePropertyChanged(nameof(Items));
            }
        }
        public IMvxAsyncCommand LoadMoreItemsCommand
        {
            set => _loadMoreItemsCommand = value;
        }
        public bool IsLoadingMoreItems { set => _isLoadingMoreItems = value; }
        /// <summary>
        /// Thresholds offered to the list for how many items from the end it starts loading more; a
        /// new list is returned on each read.
        /// </summary>
        public IList<int> ItemsFromEndList => new List<int>{
            2, 4, 8, 16, 32
        };
    }
}
