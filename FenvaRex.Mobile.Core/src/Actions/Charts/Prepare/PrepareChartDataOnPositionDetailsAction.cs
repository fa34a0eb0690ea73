/*
 * Prepares the chart on the position details screen entirely through
 * PrepareChartOnViewModelActionBase, handing it the mapper, the chart transactions service and the
 * user repository; the class adds no behavior of its own.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnPositionDetailsAction
        : PrepareChartOnViewModelActionBase<IPositionDetailsViewModel>,
            IPrepareChartDataOnPositionDetailsAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnPositionDetailsAction(
            IMapper mapper,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository)
            : base(mapper, chartTransactionsService, userRepository)
        {
        }

        /// <summary>
        /// Repeats the true value that the base class already returns.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => true;
    }
}
