using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
#pragma warning disable S1210
    /// <summary>
    /// Has no state, so one instance can be shared freely.
    /// </summary>
    public partial class PaginationService : IPaginationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaginationService()
        {
        }
    
        /// <summary>
        /// Pages are counted from zero: 40 loaded items at 20 per page give page 2.
        /// </summary>
        public int GetNextPage(int loadedItemsCount, int maxItemsPerPage)
        {
            if (maxItemsPerPage <= 0)
            {
                return 0;
            }

            return loadedItemsCount / maxItemsPerPage;
        }

        /// <summary>
        /// The batch fills the given page up to maxItemsPerPage; with maxItemsCount it is capped at
        /// what remains of the total. Never negative.
        /// </summary>
        public int GetNextBatchCount(int page, int maxItemsPerPage, int loadedItemsCount, int? maxItemsCount = null)
        {
            var pageEnd = (page + 1) * maxItemsPerPage;
            var count = pageEnd - loadedItemsCount;
            if (count > maxItemsPerPage)
            {
                count = maxItemsPerPage;
            }

            if (maxItemsCount.HasValue)
            {
                count = Math.Min(count, maxItemsCount.Value - loadedItemsCount);
            }

            return Math.Max(count, 0);
        }

        public int GetNextBatchCount(int maxItemsPerPage, int loadedItemsCount, int? maxItemsCount = null) =>
            GetNextBatchCount(GetNextPage(loadedItemsCount, maxItemsPerPage), maxItemsPerPage, loadedItemsCount, maxItemsCount);
}
}
