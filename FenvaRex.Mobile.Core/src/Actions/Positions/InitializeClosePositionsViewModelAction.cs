/*
 * Fills the close-position view model from the data context's positions aggregate, using injected
 * factories, a Mapster mapper, an interesting-items repository and a lots converter. The knockout
 * list is built by reading DataContext.PositionsAggregate, adapting each position to IPositionPO
 * through the mapper and assigning the new list back to the data context. The data context and its
 * aggregate must therefore be set before that runs.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MapsterMapper;
using System.Linq;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    /// <summary>
    /// Prepares the close-position view model from a positions aggregate, with formatted amounts,
    /// interesting items and quantities shown in lots.
    /// </summary>
    public partial class InitializeClosePositionsViewModelAction : GuardedDataContextAction<IClosePositionViewModel>, IInitializeClosePositionsViewModelAction
    {
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly ICommandBuilderFactory _commandBuilderFactory;
        /// <summary>
        /// Mapster mapper; the knockout list uses its From(...).AdaptToType form to build each
        /// presentation object.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IQuantityToLotsStringConverter _quantityToLotsStringConverter;

        /// <summary>
        /// All six dependencies are stored as given, with no null checks.
        /// </summary>
        public InitializeClosePositionsViewModelAction(IPositionsAggregateFactory positionsAggregateFactory,
            ICommandBuilderFactory commandBuilderFactory, IMapper mapper, IFormattedDecimalFactory formattedDecimalFactory,
            IInterestingItemsRepository interestingItemsRepository, IQuantityToLotsStringConverter quantityToLotsStringConverter)
        {
            _positionsAggregateFactory = positionsAggregateFactory;
            _commandBuilderFactory = commandBuilderFactory;
            _mapper = mapper;
            _formattedDecimalFactory = formattedDecimalFactory;
            _interestingItemsRepository = interestingItemsRepository;
            _quantityToLotsStringConverter = quantityToLotsStringConverter;
        }

        /// <summary>
        /// Every position in the aggregate is adapted to a presentation object; an empty aggregate
        /// gives an empty list.
        /// </summary>
        private void PrepareKnockout()
        {
            // ToList takes a snapshot, so later additions to or removals from the aggregate's
            // Positions do not change KnockoutPositions; a null aggregate or Positions throws
            // here.
            DataContext.KnockoutPositions = DataContext.PositionsAggregate.Positions
            .Select(p => _mapper.From(p).AdaptToType<IPositionPO>())
            .ToList();
        }
    }
}
