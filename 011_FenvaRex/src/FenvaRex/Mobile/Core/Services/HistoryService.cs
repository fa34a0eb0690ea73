using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class HistoryService : IHistoryService
    {
        private readonly List<HistoryEntry> _history;
        private readonly IPresentationInfoService _presentationInfoService;

        public HistoryService(IPresentationInfoService presentationInfoService)
        {
            _history = new List<HistoryEntry>();
            _presentationInfoService = presentationInfoService;
        }

        public IReadOnlyList<HistoryEntry> History
        {
            get => _history;
        }

        public HistoryEntry Current
        {
            // Throws InvalidOperationException when the history is empty.
            get => _history.Last();
        }

        public void OnNavigated(Type viewModelType, InvocationOrigin invocationOrigin)
            => OnNavigated(viewModelType, null, invocationOrigin);

        public void OnNavigated(Type viewModelType, Type innerViewModelType, InvocationOrigin invocationOrigin)
        {
            // Navigating to any root tab starts a fresh stack, so the tab becomes the only entry.
            if
            (
                viewModelType == typeof(Tab1ViewModel)
                || viewModelType == typeof(Tab2ViewModel)
                || viewModelType == typeof(Tab3ViewModel)
                || viewModelType == typeof(Tab4ViewModel)
                || viewModelType == typeof(Tab5ViewModel)
            )
            {
                ClearHistory();
            }

            // Navigations with an Unspecified origin are never recorded, but a tab navigation
            // still clears the history first.
            if (invocationOrigin != InvocationOrigin.Unspecified)
            {
                // The innerViewModelType argument is not stored in the entry.
                var entry = new HistoryEntry( viewModelType, invocationOrigin );
                _history.Add( entry );

                _presentationInfoService.AddOverlayInfo("History",
                    string.Join( "\n", _history.Select( x => x.Description ) ) );
                _presentationInfoService.AddOverlayInfo("LastHistory", entry.Description);
            }
        }

        public void OnDestroyed(Type viewModelType)
        {
            // Destroy events must arrive in strict stack order: only the top entry may be
            // destroyed.
            if (_history.Count == 0)
            {
                throw new InvalidOperationException($"Malfunction in History service. Expecting the item: {viewModelType} to be present, but the collection is empty.");
            }

            if (viewModelType != _history[^1].ViewModelType)
            {
                throw new InvalidOperationException($"Malfunction in History service. Received destroy for the element {viewModelType}, than they had previously destroyed {_history[^1].ViewModelType}.");
            }

            _history.RemoveAt(_history.Count - 1);

            // Only the full History overlay is removed; LastHistory still shows the removed entry.
            _presentationInfoService.RemoveOverlayInfo( "History" );
        }

        public void OnClosed(Type viewModelType)
        {
            if (viewModelType == typeof(LiveQuoteViewModel))
            {
                // FindIndex returns -1 when nothing matches, and that value is passed on
                // unchanged.
                var lineQuoteIndex = _history.FindIndex( entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(InstrumentQuoteFragment) );

                ClearHistoryFromIndex(lineQuoteIndex);
                return;
            }

            if (viewModelType == typeof(HistoryMarketGraphDetailsViewModel))
            {
                var lineQuoteIndex = _history.FindIndex(entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(InstrumentQuoteFragment));
                
                // The details index is passed first and the quote index second.
                var detailsIndex = _history.FindIndex( entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(HistoricalDataFragment));

                ClearHistoryFromIndex(detailsIndex, lineQuoteIndex);
                return;
            }

            if (viewModelType == typeof(DisplayAndSortPopupViewModel))
            {
                var index = _history.FindIndex( entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(TopMoversListFragment));

                ClearHistoryFromIndex(index);
                return;
            }

            if (viewModelType == typeof(TopMoversMarketGraphDetailsViewModel))
            {
                var index = _history.FindIndex( entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(TopMoversListFragment));
                
                var detailsIndex = _history.FindIndex( entry =>
                    entry.ViewModelType == typeof(CustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(HistoricalDataFragment));

                ClearHistoryFromIndex(detailsIndex, index);
                return;
            }

            if (viewModelType == typeof(FenvaRexLiveQuoteViewModel))
            {
                var index = _history.FindIndex(entry =>
                    entry.ViewModelType == typeof(FenvaRexCustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(InstrumentQuoteFragment));

                ClearHistoryFromIndex(index);
                return;
            }


            if (viewModelType == typeof(FenvaRexDisplayAndSortModalViewModel))
            {
                var index = _history.FindIndex(entry =>
                    entry.ViewModelType == typeof(FenvaRexCustomQuoteViewModel)
                    || entry.InnerViewModelType == typeof(TopMoversListFragment));

                ClearHistoryFromIndex(index);
                return;
            }

            if (viewModelType == typeof(DashProfileViewModel))
            {
                // Removes only the top entry, which is assumed to be the profile screen.
                ClearHistoryFromIndex(_history.Count - 1);
                return;
            }

            // These modals and popups are closed without touching the history, which implies they
            // are never pushed onto it.
            if
            (
                   viewModelType == typeof(NewsArticleDetailsViewModel)
                || viewModelType == typeof(WatchListCellMenuModalViewModel)
                || viewModelType == typeof(WatchListAcceptDeleteModalViewModel)
                || viewModelType == typeof(NewsYouTubeVideoDetailsViewModel)
                || viewModelType == typeof(ChangeTradingAccountMenuModalViewModel)
                || viewModelType == typeof(ComingSoonModalViewModel)
                || viewModelType == typeof(PositionCellMenuModalViewModel)
                || viewModelType == typeof(ConfirmAccountCloseModalViewModel)
                || viewModelType == typeof(LiveQuoteMarginInformatiomModalViewModel)
                || viewModelType == typeof(FenvaRexMarginInformationModalViewModel)
                || viewModelType == typeof(CommonInformationModalViewModel)
                || viewModelType == typeof(PopupViewModel)
                || viewModelType == typeof(FenvaRexTapAndTradeSettingsModalViewModel)
                || viewModelType == typeof(SortToModalViewModel)
                || viewModelType == typeof(ChangeTradingAccountPopupMenuViewModel)
                || viewModelType == typeof(LanguagesModalViewModel)
            )
            {
                return;
            }

            // Any other closed screen must be the current top entry, and only that entry is
            // removed.
            ThrowIfNotCurrent(viewModelType);

            _history.RemoveAt(_history.Count - 1);
        }

        public void OnPopToRoot()
        {
            ClearHistory();
        }

        private void ClearHistory()
        {
            _history.Clear();
            _presentationInfoService.RemoveAllOverlayInfo();
        }
    }
}
