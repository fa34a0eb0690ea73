/*
 * Keeps the Mapster mapper injected at construction for the order-details chart action, which runs
 * as a guarded action on an IOrderDetailsViewModel.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// Builds chart data for the order details screen, mapping models through Mapster.
    /// </summary>
    public partial class PrepareChartDataOnOrderDetailsAction : GuardedDataContextAction<IOrderDetailsViewModel>,
        IPrepareChartDataOnOrderDetailsAction
    {
        /// <summary>
        /// Assigned once in the constructor; as readonly it cannot be swapped later.
        /// </summary>
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderDetailsAction(
            IMapper mapper)
        {
            // No null check is made, so a null mapper is stored as given.
            _mapper = mapper;
        }
    }
}
