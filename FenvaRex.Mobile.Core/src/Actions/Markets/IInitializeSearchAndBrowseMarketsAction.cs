/*
 * Declares an action that fills one observable list of market rows, exposed as
 * MarketsObservableList, for search and browse. Besides the guarded run with a pair of ints, it
 * offers separate entry points to fill, empty and reset that list.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of InitializeSearchAndBrowseMarketsAction use of it.
    /// </summary>
    public interface IInitializeSearchAndBrowseMarketsAction : IGuardedDataContextAction<CiObservableCollection<IPOBase>, ValueTuple<int,int>>
    {
        CiObservableCollection<IPOBase> MarketsObservableList { get; }

        Task InitializePopularAsync();

        void InitializeAllMarkets();

        void InitializeEmpty();

        void DisposeMarekts();

        void Reset();
    }
}
