/*
 * Keeps a stack of navigation history entries, newest at the end, and mirrors it into the
 * presentation overlay under the History and LastHistory keys. Navigation events push entries,
 * while destroy and close events pop the top after checking that it matches, throwing
 * InvalidOperationException when the stack is out of step. Some screens are recognized by type
 * name: tab roots reset the history, and closing certain modals either leaves it untouched or cuts
 * it back to an earlier anchor entry.
 */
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
            // Last throws InvalidOperationException when the history is empty; TopContext returns
            // null instead.
            get => _history.Last();
        }

        public void OnNavigated(Type viewModelType, InvocationOrigin invocationOrigin)
            => OnNavigated(viewModelType, null, invocationOrigin);

        public void OnNavigated(Type viewModelType, Type innerViewModelType, InvocationOrigin invocationOrigin)
        {
            // Tab root screens start a fresh history: all entries and all overlay info are cleared
            // before the new entry is recorded.
            if
            (
                viewModelType?.Name == "Tab1ViewModel"
                || viewModelType?.Name == "Tab2ViewModel"
                || viewModelType?.Name == "Tab3ViewModel"
                || viewModelType?.Name == "Tab4ViewModel"
                || viewModelType?.Name == "Tab5ViewModel"
            )
            {
                ClearHistory();
            }

            // Navigations with an Unknown origin are never recorded, but a tab navigation
            // still clears the history first.
            if (invocationOrigin != InvocationOrigin.Unknown)
            {
                // The innerViewModelType argument is stored in the entry.
                var entry = new HistoryEntry( viewModelType, invocationOrigin ) { InnerViewModelType = innerViewModelType };
                _history.Add( entry );

                // The whole history is redrawn as one description per line.
                _presentationInfoService.AddOverlayInfo("History",
                    string.Join( "\n", _history.Select( x => x.Description ) ) );
                _presentationInfoService.AddOverlayInfo("LastHistory", entry.Description);
            }
        }

        public void OnDestroyed(Type viewModelType)
        {
            if (_history.Count == 0)
            {
                throw new InvalidOperationException($"Malfunction in History service. Expecting the item: {viewModelType} to be present, but the collection is empty.");
            }

            // Destroy must come for the top entry; types are compared for equality, so a subclass
            // of the top entry's type does not match.
            if (viewModelType != _history[^1].ViewModelType)
            {
                throw new InvalidOperationException($"Malfunction in History service. Received destroy for the element {viewModelType}, than they had previously destroyed {_history[^1].ViewModelType}.");
            }

            _history.RemoveAt(_history.Count - 1);

            // Here the History overlay key is removed rather than redrawn.
            _presentationInfoService.RemoveOverlayInfo( "History" );
        }

        public void OnClosed(Type viewModelType)
        {
            // Closing a live quote cuts the history from its anchor to the top, anchor included:
            // the first entry that is CustomQuoteViewModel or has the InstrumentQuoteFragment
            // inner type. If no anchor exists, nothing changes.
            if (viewModelType?.Name == "LiveQuoteViewModel")
            {
                var lineQuoteIndex = _history.FindIndex( entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "InstrumentQuoteFragment" );

                ClearHistoryFromIndex(lineQuoteIndex);
                return;
            }

            if (viewModelType?.Name == "HistoryMarketGraphDetailsViewModel")
            {
                var lineQuoteIndex = _history.FindIndex(entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "InstrumentQuoteFragment");
                
                // The details anchor is tried first, with the line quote anchor as fallback.
                // Example: [A, B (inner InstrumentQuoteFragment), C (inner
                // HistoricalDataFragment), D] gives lineQuoteIndex 1 and detailsIndex 2, leaving
                // [A, B]; with only [A, B, D], detailsIndex is -1 and the cut starts at 1, leaving
                // [A].
                var detailsIndex = _history.FindIndex( entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "HistoricalDataFragment");

                ClearHistoryFromIndex(detailsIndex, lineQuoteIndex);
                return;
            }

            if (viewModelType?.Name == "DisplayAndSortPopupViewModel")
            {
                var index = _history.FindIndex( entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "TopMoversListFragment");

                ClearHistoryFromIndex(index);
                return;
            }

            if (viewModelType?.Name == "TopMoversMarketGraphDetailsViewModel")
            {
                var index = _history.FindIndex( entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "TopMoversListFragment");
                
                // As for the market graph details above, the HistoricalDataFragment anchor is
                // tried before the TopMoversListFragment one.
                var detailsIndex = _history.FindIndex( entry =>
                    entry.ViewModelType?.Name == "CustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "HistoricalDataFragment");

                ClearHistoryFromIndex(detailsIndex, index);
                return;
            }

            // The FenvaRex variants use FenvaRexCustomQuoteViewModel as the anchor screen type.
            if (viewModelType?.Name == "FenvaRexLiveQuoteViewModel")
            {
                var index = _history.FindIndex(entry =>
                    entry.ViewModelType?.Name == "FenvaRexCustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "InstrumentQuoteFragment");

                ClearHistoryFromIndex(index);
                return;
            }


            if (viewModelType?.Name == "FenvaRexDisplayAndSortModalViewModel")
            {
                var index = _history.FindIndex(entry =>
                    entry.ViewModelType?.Name == "FenvaRexCustomQuoteViewModel"
                    || entry.InnerViewModelType?.Name == "TopMoversListFragment");

                ClearHistoryFromIndex(index);
                return;
            }

            if (viewModelType?.Name == "DashProfileViewModel")
            {
                // Removes the top entry without checking that it is this profile screen; on an
                // empty history the index is -1 and nothing happens.
                ClearHistoryFromIndex(_history.Count - 1);
                return;
            }

            // Closing one of these modals or popups leaves the history unchanged.
            if
            (
                   viewModelType?.Name == "NewsArticleDetailsViewModel"
                || viewModelType?.Name == "WatchListCellMenuModalViewModel"
                || viewModelType?.Name == "WatchListAcceptDeleteModalViewModel"
                || viewModelType?.Name == "NewsYouTubeVideoDetailsViewModel"
                || viewModelType?.Name == "ChangeTradingAccountMenuModalViewModel"
                || viewModelType?.Name == "ComingSoonModalViewModel"
                || viewModelType?.Name == "PositionCellMenuModalViewModel"
                || viewModelType?.Name == "ConfirmAccountCloseModalViewModel"
                || viewModelType?.Name == "LiveQuoteMarginInformatiomModalViewModel"
                || viewModelType?.Name == "FenvaRexMarginInformationModalViewModel"
                || viewModelType?.Name == "CommonInformationModalViewModel"
                || viewModelType?.Name == "PopupViewModel"
                || viewModelType?.Name == "FenvaRexTapAndTradeSettingsModalViewModel"
                || viewModelType?.Name == "SortToModalViewModel"
                || viewModelType?.Name == "ChangeTradingAccountPopupMenuViewModel"
                || viewModelType?.Name == "LanguagesModalViewModel"
            )
            {
                return;
            }

            // Any other screen must be the top entry; it is popped only after the check passes.
            ThrowIfNotCurrent(viewModelType);

            _history.RemoveAt(_history.Count - 1);
        }

        public void OnPopToRoot()
        {
            ClearHistory();
        }

        public object TopContext => _history.LastOrDefault();

        /// <summary>
        /// A screen that appears again is back on top, so the entries above its last one are closed;
        /// any other screen is added on top.
        /// </summary>
        public void EnterRoute(Type viewModelType)
        {
            // Matches the exact type and takes its latest occurrence. Example: [A, B, C] entering
            // B gives index 1 and leaves [A, B]; entering D gives [A, B, C, D].
            var index = _history.FindLastIndex(entry => entry.ViewModelType == viewModelType);
            if (index >= 0)
            {
                ClearHistoryFromIndex(index + 1);
                return;
            }

            // Entries added here get an Unknown origin, which OnNavigated never records.
            var entry = new HistoryEntry(viewModelType, InvocationOrigin.Unknown);
            _history.Add(entry);
            _presentationInfoService.AddOverlayInfo("History", DumpCurrentHistory());
            _presentationInfoService.AddOverlayInfo("LastHistory", entry.Description);
        }

        public string DumpCurrentHistory() => string.Join("\n", _history.Select(x => x.Description));

        /// <summary>
        /// Removes the entries from the first of the indices that is in the history to the top; an
        /// index not found (-1) is passed over.
        /// </summary>
        private void ClearHistoryFromIndex(params int[] indices)
        {
            // The first index inside the list wins. Example: indices (-1, 2) with 4 entries pick
            // 2, and RemoveRange(2, 2) leaves entries 0 and 1. An index equal to the count is also
            // passed over.
            var index = indices.FirstOrDefault(i => i >= 0 && i < _history.Count, -1);
            if (index < 0)
            {
                return;
            }

            _history.RemoveRange(index, _history.Count - index);
            _presentationInfoService.AddOverlayInfo("History", DumpCurrentHistory());
        }

        private void ThrowIfNotCurrent(Type viewModelType)
        {
            // An empty history counts as a mismatch, so closing with nothing recorded throws.
            if (_history.Count == 0 || viewModelType != _history[^1].ViewModelType)
            {
                throw new InvalidOperationException($"Malfunction in History service. Received close for the element {viewModelType}, which is not the current one.");
            }
        }

        private void ClearHistory()
        {
            _history.Clear();
            // All overlay info is removed, not only the History and LastHistory keys.
            _presentationInfoService.RemoveAllOverlayInfo();
        }
    }
}
