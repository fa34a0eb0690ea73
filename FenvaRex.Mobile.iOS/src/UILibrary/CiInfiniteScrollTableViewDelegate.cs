/*
 * Decides when a table view should ask its view model for more items, using the strategy set in
 * InfiniteScrollStrategy. WillDisplay handles the last-row strategy itself. It also sets
 * _scrolledOnce, which gates Scrolled. Scrolled hands the scroll view to the handler for the
 * DidScroll or DidEndDragging strategy. The view model's assignments to IsLoadingMoreItems stop
 * new last-row requests while a load is running and clear the pending-request flag.
 */
using FenvaRex.Mobile.iOS.DataSources.TableSources.Base;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Delegates;
using FenvaRex.Mobile.iOS.Enums;
using MvvmCross.Commands;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    public partial class CiInfiniteScrollTableViewDelegate
    {
        /// <summary>
        /// Stays false until the first cell is displayed, so scroll events that arrive before any
        /// row appears never start a load.
        /// </summary>
        private bool _scrolledOnce;
        private bool _loadingMoreItemsRequested;
        private bool _isLoadingMoreItems;
        private UIView _lastTableViewFooter;
        private bool _resettingContentOffset;
        private bool _didScrollDown;

        private bool _isInfiniteScrollEnabled;
        private IMvxAsyncCommand _loadMoreItemsCommand;
        private InfiniteScrollStrategy _infiniteScrollStrategy;
        private int _itemsCount;
        private UIColor _activityIndicatorColor;
        private bool _showActivityIndicatorWhenLoadingMoreItems;

        public CiInfiniteScrollTableViewDelegate(CiTableViewSource tableViewSource)
        {
        }

        public bool IsInfiniteScrollEnabled
        {
            set => _isInfiniteScrollEnabled = value;
        }

        public IMvxAsyncCommand LoadMoreItemsCommand
        {
            set => _loadMoreItemsCommand = value;
        }

        public bool IsLoadingMoreItems
        {
            // Each assignment, true or false, clears the pending-request flag before the UI
            // refresh.
            set
            {
                _isLoadingMoreItems = value;
                _loadingMoreItemsRequested = false;

                //If this is updated from the presenter we want the UI to update after items are loaded
                UpdateUI();
            }
        }

        public InfiniteScrollStrategy InfiniteScrollStrategy
        {
            set => _infiniteScrollStrategy = value;
        }

        public int SpecifiedItemCountFromEnd
        {
            set => _itemsCount = value;
        }

        public UIColor ActivityIndicatorColor
        {
            set => _activityIndicatorColor = value;
        }

        public bool ShowActivityIndicatorWhenLoadingMoreItems
        {
            set => _showActivityIndicatorWhenLoadingMoreItems = value;
        }

        private int ItemsCount => 0;

        public void WillDisplay(UITableView tableView, UITableViewCell cell, Foundation.NSIndexPath indexPath)
        {
            // Set before the strategy check, so displaying any cell enables Scrolled, whichever
            // strategy is active.
            _scrolledOnce = true;

            if (_infiniteScrollStrategy == InfiniteScrollStrategy.WillDisplayLastRow)
            {
                // With 20 rows in the section, 20 - 1 = 19, so only displaying row 19 runs the
                // command, and only while scrolling is enabled and no load is in progress.
                if (_isInfiniteScrollEnabled && !_isLoadingMoreItems && tableView.NumberOfRowsInSection(indexPath.Section) - 1 == indexPath.Row)
                    _loadMoreItemsCommand.Execute();
            }
        }

        public void Scrolled(UIScrollView scrollView)
        {
            // Scroll events before the first displayed cell are ignored for every strategy.
            if (!_scrolledOnce) return;

            // These are separate checks of one enum value, so at most one handler runs per scroll
            // event.
            if (_infiniteScrollStrategy == InfiniteScrollStrategy.DidScroll) HandleLoadMoreItemsForDidScrollStrategy(scrollView);
            if (_infiniteScrollStrategy == InfiniteScrollStrategy.DidEndDragging) HandleLoadMoreItemsForDidEndDraggingStrategy(scrollView);
        }

        private void UpdateUI()
        {
        }

        private void ResetContentOffsetIfNoNewItemsLoaded(UIScrollView scrollView)
        {
        }
    }
}
