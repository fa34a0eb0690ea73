/*
 * Loads the next portion of knockout levels to show and returns whatever the pagination service
 * produces. The parameter's StartFromTheBottom flag picks the path: a continuation from the
 * current selection, or a portion of levels greater than a starting price level. Both paths pass
 * the same visible-items offset, the strategy for an absent selected level and the initially
 * visible count through to the service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class LoadNextKnockoutLevelsAction : GuardedResultAction<ILoadNextKnockoutLevelsActionParam, IEnumerable<IKnockoutLevelPO>>,
        ILoadNextKnockoutLevelsAction
    {
        private readonly IKnockoutLevelCalculator _knockoutLevelCalculator;
        private readonly IPaginationService _paginationService;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        public LoadNextKnockoutLevelsAction(IKnockoutLevelCalculator knockoutLevelCalculator,
            IPaginationService paginationService,
            IFormattedDecimalFactory formattedDecimalFactory)
        {
            _knockoutLevelCalculator = knockoutLevelCalculator ?? throw new ArgumentNullException(nameof(knockoutLevelCalculator));
            _paginationService = paginationService ?? throw new ArgumentNullException(nameof(paginationService));
            _formattedDecimalFactory = formattedDecimalFactory ?? throw new ArgumentNullException(nameof(formattedDecimalFactory));
        }

        protected override Task<IEnumerable<IKnockoutLevelPO>> GuardedActionCoreAsync(ILoadNextKnockoutLevelsActionParam parameter)
        {
            // Shared by both branches, so changing it shifts both the continuation and the
            // greater-than portion.
            const int visibleItemsOffset = 2;

            var market = parameter.Market;

            // This branch keys off SelectedLevel; the other branch does not pass it and starts
            // from StartingPriceLevel instead.
            if (parameter.StartFromTheBottom)
            {
                return _paginationService.LoadContinuationPortionAsync(parameter.Levels,
                    parameter.SelectedLevel,
                    visibleItemsOffset,
                    parameter.AbsentSelectedLevelManageStrategy,
                    parameter.InitialyVisibleItemsCount);
            }

            var param = new KnockoutLevelsWithOffsetFromLastOneParam(parameter.Levels, parameter.StartingPriceLevel,
                parameter.AbsentSelectedLevelManageStrategy,
                parameter.InitialyVisibleItemsCount,
                visibleItemsOffset);

            // The service's task is returned directly, so its exceptions and cancellation surface
            // to the caller through that task.
            return _paginationService.LoadPortionGreaterThanAsync(param);
        }
    }
}
