/*
 * Wraps a single price alert DTO together with its market so both travel as one read-only output.
 * The constructor stores whatever it is given, null included.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO;

namespace FenvaRex.Domain.Adapter.Outputs
{
	public class PriceAlertsWithMarkets
	{
		private readonly AlertDTO _alert;

		private readonly IMarket _market;

		public AlertDTO Alert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _alert;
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
		public PriceAlertsWithMarkets(AlertDTO alert, IMarket market)
		{
			_alert = alert;
			_market = market;
		}
	}
}
