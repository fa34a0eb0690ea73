using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Page maths for lazy loading.
    /// </summary>
    public interface IPaginationService
    {
        /// <summary>
        /// For example, 40 loaded items with 20 items per page would give page 2 if pages are
        /// counted from zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetNextPage(int loadedItemsCount, int maxItemsPerPage);

        /// <summary>
        /// maxItemsCount caps the batch at the remaining total. When null, no cap is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetNextBatchCount(int page, int maxItemsPerPage, int loadedItemsCount, int? maxItemsCount = null);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetNextBatchCount(int maxItemsPerPage, int loadedItemsCount, int? maxItemsCount = null);
    }
}
