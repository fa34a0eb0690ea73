/*
 * Presentation state for the news list: headlines, an optional market filter, the open article,
 * busy and call-to-action flags, and commands built around this object. The constructor passes
 * itself to the command builders and the fetch action as their data context, so they read and
 * change its state. Initialize starts a 30-second one-shot timer that re-arms itself each tick to
 * re-announce derived properties, and hooks item changes; Cleanup undoes both, after which
 * Initialize can run again. Dispose releases the commands and the article and stops the timer.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Timers;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.News
{
    public class NewsPO : POBase, INewsPO
    {
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly double _timerInterval;
        private ITimerWrapper _refreshTimer;
        private IMarket _market;
        private bool _isInitialized;
        private readonly string _title;
        private bool _isAtTheTop;
        private bool _selected;
        private bool _isCallToActionVisible;
        private bool _shouldNotCloseArticle;
        private readonly ICiConcurrentObservableCollection<IHeadlinePO> _items;
        private readonly ICiConcurrentObservableCollection<IHeadlinePO> _allItems;
        private readonly IFetchHeadlinesAction _fetchHeadlinesAction;
        private readonly IMvxAsyncCommand<IHeadlinePO> _itemSelectedCommand;
        private readonly IMvxAsyncCommand<bool> _scrolledCommand;
        private readonly IMvxAsyncCommand _callToActionCommand;
        private ICiInteraction<bool> _scrollToTopInteraction;
        private IArticlePO _articlePO;
        private CancellationTokenSource _fetchArticleCancellationTokenSource;
        private CancellationTokenSource _fetchHeadlinesCancellationTokenSource;
        private bool _isBusy;
        private string _busyLabel;

        public NewsPO(IFetchHeadlinesAction fetchHeadlinesAction,
            IOpenArticleCommandBuilder openArticleCommandBuilder,
            ICloseArticleCommandBuilder closeArticleCommandBuilder,
            INewHeadlinesCallToActionCommandBuilder newHeadlinesCallToActionCommandBuilder,
            IScrolledCommandBuilder scrolledCommandBuilder,
            IArticlePOFactory articlePOFactory,
            ITimerWrapperFactory timerWrapperFactory)
        {
            // 30000 ms between re-announcements of IsShowingNewsForSingleMarket and
            // ShowNoItemsMessage.
            _timerInterval = 30000;
            _title = LocalizationProvider[AppStrings.News];
            _timerWrapperFactory = timerWrapperFactory;
            _fetchHeadlinesAction = fetchHeadlinesAction;

            _items = new CollectionRefresher<IHeadlinePO>();
            _allItems = new CollectionRefresher<IHeadlinePO>();

            // The builders and the fetch action get this object as their data context, so their
            // commands work on its article, items and flags.
            fetchHeadlinesAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _itemSelectedCommand = openArticleCommandBuilder.Get(this);
            _scrolledCommand = scrolledCommandBuilder.Get(this);
            _callToActionCommand = newHeadlinesCallToActionCommandBuilder.Get(this);

            // The article is built with a close command bound to this object, and Dispose later
            // releases it.
            _articlePO = articlePOFactory.Create(closeArticleCommandBuilder.Get(this));
        }

        public string Title => _title;

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Derived from Items only, not AllItems: true while Items is empty; it is re-announced on
        /// every change of Items and on each timer tick.
        /// </summary>
        public bool ShowNoItemsMessage => _items.Count() < 1;

        public bool IsCallToActionVisible
        {
            get => _isCallToActionVisible;
            set => SetProperty(ref _isCallToActionVisible, value);
        }

        public bool IsAtTheTop
        {
            get => _isAtTheTop;
            set => SetProperty(ref _isAtTheTop, value);
        }

        public bool ShouldNotCloseArticle
        {
            get => _shouldNotCloseArticle;
            set => SetProperty(ref _shouldNotCloseArticle, value);
        }

        public ICiConcurrentObservableCollection<IHeadlinePO> Items => _items;

        public ICiConcurrentObservableCollection<IHeadlinePO> AllItems => _allItems;

        public IFetchHeadlinesAction FetchHeadlinesAction => _fetchHeadlinesAction;

        public IMvxAsyncCommand<IHeadlinePO> ItemSelectedCommand => _itemSelectedCommand;

        public IMvxAsyncCommand<bool> ScrolledCommand => _scrolledCommand;

        public IMvxAsyncCommand CallToActionCommand => _callToActionCommand;

        public ICiInteraction<bool> ScrollToTopInteraction
        {
            get => _scrollToTopInteraction;
            set => SetProperty(ref _scrollToTopInteraction, value);
        }

        public IArticlePO ArticlePO
        {
            get => _articlePO;
            set => SetProperty(ref _articlePO, value);
        }

        /// <summary>
        /// No market (the News tab) or the News market stands for all markets' headlines.
        /// </summary>
        public bool IsShowingNewsForSingleMarket => _market != null && !_market.Name.Equals(Core.Constants.MarketNames.News);

        /// <summary>
        /// Setting Market raises only Market; IsShowingNewsForSingleMarket, which depends on it, is
        /// re-announced by the next timer tick.
        /// </summary>
        public IMarket Market
        {
            get => _market;
            set => SetProperty(ref _market, value);
        }

        /// <summary>
        /// Exposed with change notification so the commands working on this object can store and
        /// replace the token sources for article and headline fetches.
        /// </summary>
        public CancellationTokenSource FetchArticleCancellationTokenSource
        {
            get => _fetchArticleCancellationTokenSource;
            set => SetProperty(ref _fetchArticleCancellationTokenSource, value);
        }

        public CancellationTokenSource FetchHeadlinesCancellationTokenSource
        {
            get => _fetchHeadlinesCancellationTokenSource;
            set => SetProperty(ref _fetchHeadlinesCancellationTokenSource, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string BusyLabel
        {
            get => _busyLabel;
            set => SetProperty(ref _busyLabel, value);
        }

        public void Initialize()
        {
            // Repeated calls are ignored until Cleanup clears the flag, so only one timer and one
            // CollectionChanged handler are active at a time.
            if (_isInitialized)
                return;

            _isInitialized = true;

            // Each Initialize after Cleanup creates a fresh timer that replaces the previous one.
            _refreshTimer = _timerWrapperFactory.Create(_timerInterval);
            // One-shot; Refresh restarts it itself, giving a steady 30 s cycle with no overlapping
            // ticks.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += Refresh;

            _items.CollectionChanged += ItemsOnCollectionChanged;

            _refreshTimer.Start();
        }

        /// <summary>
        /// Requires Initialize to have run, since _refreshTimer is created there and is used here
        /// without a null check.
        /// </summary>
        public void Cleanup()
        {
            _items.CollectionChanged -= ItemsOnCollectionChanged;
            _refreshTimer.Elapsed -= Refresh;
            _refreshTimer.Stop();
            _isInitialized = false;
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The commands and the article are released only when disposing is true; the timer is
            // stopped either way, and the null check covers an object that was never initialized.
            if (disposing)
            {
                _itemSelectedCommand.SafeDispose();
                _callToActionCommand.SafeDispose();
                _scrolledCommand.SafeDispose();
                _articlePO?.SafeDispose();
            }

            _refreshTimer?.Stop();
        }

        #endregion

        private void Refresh(object sender, ElapsedEventArgs e)
        {
            // Stops first so the interval is counted again from the restart below, after the
            // notifications are raised.
            _refreshTimer.Stop();

            RaisePropertyChanged(nameof(IsShowingNewsForSingleMarket));
            RaisePropertyChanged(nameof(ShowNoItemsMessage));

            _refreshTimer.Start();
        }

        /// <summary>
        /// Any add, remove, replace or reset in Items can flip the empty state, so the derived
        /// message is re-announced at once rather than waiting for the timer.
        /// </summary>
        private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RaisePropertyChanged(nameof(ShowNoItemsMessage));
    }
}
