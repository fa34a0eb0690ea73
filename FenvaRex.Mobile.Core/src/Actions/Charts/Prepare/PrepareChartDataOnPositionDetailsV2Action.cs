/*
 * Prepares the chart on the V2 position details screen in the same way as the first position
 * details action: the base class gets the mapper, the chart transactions service and the user
 * repository, and this class adds only the long-operation flag.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnPositionDetailsV2Action
        : PrepareChartOnViewModelActionBase<IPositionDetailsV2ViewModel> ,
            IPrepareChartDataOnPositionDetailsV2Action
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnPositionDetailsV2Action(
            IMapper mapper,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository)
            : base(mapper, chartTransactionsService, userRepository)
        {
        }

        /// <summary>
        /// The same true value that the base already returns; the V2 view model type is the only
        /// difference from the first position details action.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => true;
    }
}
