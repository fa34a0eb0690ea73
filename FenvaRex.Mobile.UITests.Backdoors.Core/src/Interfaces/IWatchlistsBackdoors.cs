/*
 * Contract returning the market name of the last watchlist item as a string.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IWatchlistsBackdoors
    {

        [MethodImpl (MethodImplOptions.NoInlining)]
        string GetMarketNameOfLastItem();
    }
}
