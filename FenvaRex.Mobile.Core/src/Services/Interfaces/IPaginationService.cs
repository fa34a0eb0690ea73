using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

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

        /// <summary>
        /// The knockout levels below selectedLevel: initialyVisibleItemsCount of them and
        /// visibleItemsOffset more shown past the page end. A selected level not in the list
        /// starts the page at the top (and clears the selection with DeselectAnyItem).
        /// </summary>
        Task<IEnumerable<IKnockoutLevelPO>> LoadContinuationPortionAsync(IList<IKnockoutLevelPO> levels, IKnockoutLevelPO selectedLevel,
            int visibleItemsOffset, AbsentSelectedLevelManageStrategy absentSelectedLevelManageStrategy, int initialyVisibleItemsCount);

        /// <summary>
        /// The knockout levels from the top to the one at the parameter's price level (selected),
        /// with its visible offset past it; with no such level, the first page.
        /// </summary>
        Task<IEnumerable<IKnockoutLevelPO>> LoadPortionGreaterThanAsync(KnockoutLevelsWithOffsetFromLastOneParam parameter);
    }
}
