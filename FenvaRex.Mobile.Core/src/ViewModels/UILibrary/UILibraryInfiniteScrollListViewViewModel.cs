using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;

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
            _items = new CiObservableCollection<string>();
            _loadMoreItemsCommand = new MvxAsyncCommand(LoadMoreItems);
            _items.AddRange(NextItems());
        }

        public ICiObservableCollection<string> Items
        {
            get => _items;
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
            get => _loadMoreItemsCommand;
            set => _loadMoreItemsCommand = value;
        }
        public bool IsLoadingMoreItems { get => _isLoadingMoreItems; set => SetProperty(ref _isLoadingMoreItems, value); }
        /// <summary>
        /// Thresholds offered to the list for how many items from the end it starts loading more; a
        /// new list is returned on each read.
        /// </summary>
        /// <summary>
        /// Appends the next page of sample rows, flagging the load while it runs.
        /// </summary>
        private async Task LoadMoreItems()
        {
            IsLoadingMoreItems = true;
            await Task.Delay(500);
            _items.AddRange(NextItems());
            IsLoadingMoreItems = false;
        }

        private IEnumerable<string> NextItems() => Enumerable.Range(_items.Count + 1, 20).Select(i => $"Item {i}");

        public IList<int> ItemsFromEndList => new List<int>{
            2, 4, 8, 16, 32
        };
    }
}
