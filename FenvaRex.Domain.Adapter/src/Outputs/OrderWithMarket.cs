/*
 * Carries an order, its market and an optional knockout order of the same type. All three are
 * fixed at construction and exposed read-only.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Outputs
{
	/// <summary>
	/// The class constraint on TOrder is what allows null as the default value of the knockout
	/// parameter.
	/// </summary>
	public class OrderWithMarket<TOrder> where TOrder : class
	{
		private readonly TOrder _order;

		private readonly IMarket _market;

		private readonly TOrder _knockout;

		public TOrder Order
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _order;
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

		public TOrder Knockout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _knockout;
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OrderWithMarket(TOrder order, IMarket market, TOrder knockout = null)
		{
			_order = order;
			_market = market;
			// Knockout stays null when the caller passes only the order and the market.
			_knockout = knockout;
		}
	}
}
