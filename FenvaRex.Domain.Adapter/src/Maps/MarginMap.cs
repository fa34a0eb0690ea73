/*
 * Registers how an API margins DTO becomes a domain margin: the rule passes thirteen of its values
 * to the margin factory, so the factory, not a member copy, builds the result.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class MarginMap : IMap
	{
		private readonly IMarginFactory _marginFactory;

		public MarginMap(IMarginFactory marginFactory)
		{
			_marginFactory = marginFactory;
		}

		/// <summary>
		/// The arguments are positional, so their order must match the factory's Create signature.
		/// </summary>
		public void Register()
		{
			// Builds the margin from the API margins through the margin factory.
			TypeAdapterConfig<ApiMargins, IMargin>.NewConfig().MapWith(x => _marginFactory.Create(x.CurrencyIsoCode, x.Cash,
				x.MarginIndicator, x.NetEquity, x.OpenTradeEquity, x.TradeableFunds, x.PendingFunds, x.TradingResource,
				x.TotalMarginRequirement, x.CurrencyId, x.Margin, x.CryptoValue, x.CryptoPnl));
		}
	}
}
