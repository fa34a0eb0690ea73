/*
 * Plain settable data for a market's knockout quote: three optional levels, plus buy and sell
 * sides that each carry an optional price per point.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
	public class MarketKnockoutQuote : IMarketKnockoutQuote
	{
		public decimal? DefaultLevel { get; set; }

		public decimal? UpdatedLevel { get; set; }

		public decimal? DowngradedLevel { get; set; }

		public IKnockoutQuoteSide Buy { get; set; }

		public IKnockoutQuoteSide Sell { get; set; }
	}

	public class KnockoutQuoteSide : IKnockoutQuoteSide
	{
		public decimal? PricePerPoint { get; set; }
	}
}
