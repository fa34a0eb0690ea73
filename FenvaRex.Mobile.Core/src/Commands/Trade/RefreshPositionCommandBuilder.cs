/*
 * Refreshes position details. GetUpdatedPositionsAggregatesAsync builds a new positions aggregate
 * for the current client account by reading its id from app settings, fetching its open positions
 * from the pool, and handing them to the aggregate factory. The builder works over a position
 * details view model and receives the repository, pool, factory and a mapper through its
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public partial class RefreshPositionCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModelBase>,
            IRefreshPositionCommandBuilder
    {
        #region Fields

        /// <summary>
        /// Source of the client account id, read from AppSettings on each refresh.
        /// </summary>
        private readonly IUserRepository _userRepository;
        
        private readonly IMapper _mapper;

        private readonly IPositionsAggregateFactory _positionsAggregateFactory;

        /// <summary>
        /// Queried by account id for the positions behind each new aggregate.
        /// </summary>
        private readonly IOpenPositionsPool _openPositionsPool;
        
        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RefreshPositionCommandBuilder(
            IUserRepository userRepository,
            IMapper mapper,
            IPositionsAggregateFactory positionsAggregateFactory,
            IOpenPositionsPool openPositionsPool)
        {
            _openPositionsPool = openPositionsPool;
            _positionsAggregateFactory = positionsAggregateFactory;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        #endregion
        
        #region CommandBuilder implementation

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion

        #region Private methods
        
        /// <summary>
        /// Both awaits share the caller's token, so cancelling stops either the fetch or the
        /// aggregate build.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IPositionsAggregate> GetUpdatedPositionsAggregatesAsync(CancellationToken cancellationToken)
        {
            // Read at call time, so an account switch between refreshes yields the new account's
            // positions.
            long clientAccountId = _userRepository.AppSettings.ClientAccountId;
            
            IList<IPosition> positions = await _openPositionsPool.GetPositionsAsync(clientAccountId, cancellationToken);
            
            // The factory's aggregate is returned as is; this method updates no view model.
            return await _positionsAggregateFactory.CreateAsync(positions, cancellationToken);
        }
        
        #endregion
    }
}
