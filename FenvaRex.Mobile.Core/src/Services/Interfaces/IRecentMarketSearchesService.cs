/*
 * Keeps recent market searches as market ids: AddMarketSearch records one, GetRecentMarketSearches
 * returns them as an int array, and Clear empties them.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IRecentMarketSearchesService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddMarketSearch(int marketId);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        int[] GetRecentMarketSearches();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
