/*
 * Pairs an entity of any type with the market it belongs to. Both values are set once in the
 * constructor and are only read back through getters.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Outputs
{
	/// <summary>
	/// Its Market property lets this pair be passed wherever an IMarketHolder is expected.
	/// </summary>
	public class EntityWithMarket<TEntity> : IMarketHolder
	{
		private readonly TEntity _entity;

		private readonly IMarket _market;

		public TEntity Entity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _entity;
            }
		}

		public IMarket Market
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _market;
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EntityWithMarket(TEntity entity, IMarket market)
		{
			_entity = entity;
			_market = market;
		}
	}
}
