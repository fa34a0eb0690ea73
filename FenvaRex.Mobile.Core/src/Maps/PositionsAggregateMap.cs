/*
 * Builds the presentation object for a group of positions. The injected builders each make one
 * command in the constructor, and every aggregate object mapped afterwards shares those same
 * command instances. The config copies the group name and the raw positions, turns the positions
 * into rows through the injected IMapper, fixes several display flags, and then, after mapping,
 * works out the main-view flag, the expiry date text and the profit and loss indicator type.
 */
using System;
using System.Linq;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using Mapster;
using MapsterMapper;
using MvvmCross.Commands;
using TradingPosition = FenvaRex.Domain.Models.Interfaces.ITradingPosition;

namespace FenvaRex.Mobile.Core.Maps
{
    public class PositionsAggregateMap : IMap
    {
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The commands are built once and never rebuilt, so state a command keeps is shared by all
        /// aggregate rows.
        /// </summary>
        private readonly IMvxAsyncCommand<Domain.Models.Interfaces.IMarketHolder> _openMarketMenuCommand;
        private readonly IMvxAsyncCommand<IPOBase> _navigateToClosePositionViewModelCommand;
        private readonly IMvxAsyncCommand<IPOBase> _quickClosePositionCommand;
        private readonly IMvxAsyncCommand<IPositionsAggregatePO> _positionsAggregateEditCommand;

        public PositionsAggregateMap(
	        IMapper mapper,
	        IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
	        INavigateToClosePositionViewModelCommandBuilder navigateToClosePositionViewModelCommandBuilder,
	        IQuickClosePositionCommandBuilder quickClosePositionCommandBuilder,
	        IPositionsAggregateEditCommandBuilder positionsAggregateEditCommandBuilder,
	        IUserRepository userRepository,
	        ITimeSpanProvider timeSpanProvider)
        {
            _mapper = mapper;
            _userRepository = userRepository;
            _timeSpanProvider = timeSpanProvider;

            // Each builder's Build runs at construction, so every builder must be resolvable when
            // the container builds this map.
            _openMarketMenuCommand = openMarketMenuCommandBuilder.Build();
            _navigateToClosePositionViewModelCommand = navigateToClosePositionViewModelCommandBuilder.Build();
            _quickClosePositionCommand = quickClosePositionCommandBuilder.Build();
            _positionsAggregateEditCommand = positionsAggregateEditCommandBuilder.Build();
        }

        public void Register()
        {
            // The plain Map steps run before AfterMapping, so Positions is already filled when the
            // expiry date is chosen from it.
            TypeAdapterConfig<IPositionsAggregate, PositionsAggregatePO>
                .NewConfig()

                .Map(destination => destination.DisplayableGroupName, source => source.PositionGroupName)

                .Map(destination => destination.OriginalPositions, source => source.Positions)
                .Map(destination => destination.Positions, source => _mapper.Map<TradingPosition[], PositionPO[]>(source.Positions))

                .Map(destination => destination.EditCommand, source => _positionsAggregateEditCommand)
                .Map(destination => destination.PendingEditCommand, source => _positionsAggregateEditCommand)
                .Map(destination => destination.OpenMarketMenuCommand, source => _openMarketMenuCommand)
                .Map(destination => destination.NavigateToClosePositionViewModelCommand, source => _navigateToClosePositionViewModelCommand)
                .Map(destination => destination.QuickClosePositionCommand, source => _quickClosePositionCommand)

                .Map(destination => destination.IsPendingExecution, source => false)

                .Map(destination => destination.CanDisplayExpiryDate, source => false)
                .Map(destination => destination.CanShowExpiryDate, source =>
                    FenvaRex.Domain.Helpers.ExtensionMethods.HasSameExpiryDate(source.Positions))

                .Map(destination => destination.CanDisplayProfitLossNeutralIndicator, source => false)
                .Map(destination => destination.CanDisplayProfitLossIndicator, source => true)

                .AfterMapping((source, destination) =>
                    {
                        // PendingExecutionTimeSpan is not set by this config. The main view is
                        // shown only when it equals TimeSpan.Zero: 00:00:00 gives true, and
                        // 00:00:05 gives false.
                        destination.CanDisplayMainView = TimeSpan.Zero.Equals(destination.PendingExecutionTimeSpan);

                        // Takes the ExpiryDate of the first row that passes the object's own
                        // predicate. With three rows of which only the second passes, the second
                        // row's date is used. When no row passes, or that row's date is null, the
                        // result is an empty string.
                        destination.ExpiryDate = destination.Positions
                                                            .Where(destination.CanDisplayExpiryDatePredicate)
                                                            .Select(po => po.ExpiryDate)
                                                            .FirstOrDefault() ?? string.Empty;

                        // The indicator type is always set to PositiveAndNegative, whatever the
                        // positions hold.
                        destination.ProfitLossDirectionIndicatorType = ProfitLossDirectionIndicatorType.PositiveAndNegative;
                    }
                );
        }
    }
}
