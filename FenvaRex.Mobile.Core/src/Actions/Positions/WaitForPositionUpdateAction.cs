/*
 * Gives a position, by its key, as a one-position aggregate row once any order update the pool is
 * waiting for on it has arrived. Execute reads the position from the pool and waits only when the
 * pool reports a pending update. It then builds an aggregate of that single position and maps it
 * to a presentation object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

using MapsterMapper;

using MvvmCross.Plugin.Messenger;

using CancellationToken = System.Threading.CancellationToken;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
	public class WaitForPositionUpdateAction : GuardedResultAction<long, IPositionsAggregatePO>, IWaitForPositionUpdateAction
	{
		private readonly IOpenPositionsPool _openPositionsPool;
		private readonly IPositionsAggregateFactory _positionsAggregateFactory;
		private readonly IMapper _mapper;
		private readonly IMvxMessenger _messenger;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WaitForPositionUpdateAction(IOpenPositionsPool openPositionsPool,
		                                   IPositionsAggregateFactory positionsAggregateFactory,
		                                   IMapper mapper,
		                                   IMvxMessenger messenger)
		{
			_openPositionsPool = openPositionsPool;
			_positionsAggregateFactory = positionsAggregateFactory;
			_mapper = mapper;
			_messenger = messenger;
		}

		/// <summary>
		/// Waits until the pool has taken the position's pending update, then gives it as a one-position
		/// aggregate; null when the pool no longer holds it.
		/// </summary>
		protected override async Task<IPositionsAggregatePO> Execute(long parameter, CancellationToken cancellationToken = default)
		{
			// A key the pool does not hold gives null, with no wait and no mapping.
			var position = await _openPositionsPool.GetPosition(parameter);
			if (position == null) return null;

			// Without a pending update, the aggregate is made at once.
			if (_openPositionsPool.IsOrderWaitingForUpdate(position))
				await _openPositionsPool.WaitForOrderUpdate(position);

			// The list holds just this position, so the aggregate covers exactly one position.
			return _mapper.Map<IPositionsAggregate, IPositionsAggregatePO>(_positionsAggregateFactory.Create(new List<IPosition> { position }));
		}
	}
}
