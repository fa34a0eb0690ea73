/*
 * Cleans up currency responses when they are copied onto their own type. Blank label and ISO code
 * become empty strings, decimal digits are looked up in a table, and a symbol prefix is swapped
 * for the symbol that the symbol service records.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class CurrencyMap : IMap
	{
		private readonly ICurrencySymbolService _currencySymbolService;
		/// <summary>
		/// Maps an incoming DecimalDigits value to the value to use. A value with no entry here
		/// becomes 2.
		/// </summary>
		private readonly IDictionary<int, int> _decimalDigits = new Dictionary<int, int>();

		public CurrencyMap(ICurrencySymbolService currencySymbolService)
		{
			_currencySymbolService = currencySymbolService;
		}

		public void Register()
		{
			TypeAdapterConfig<ApiCurrencyResponseDTO, ApiCurrencyResponseDTO>.NewConfig()
				.AfterMapping(
					(source, current) =>
					{
						// Null is normalised to an empty string, so later code never has to check
						// these two fields for null.
						if (string.IsNullOrEmpty(current.LabelId))
						{
							current.LabelId = string.Empty;
						}

						if (string.IsNullOrEmpty(current.CurrencyIsoCode))
						{
							current.CurrencyIsoCode = string.Empty;
						}

						if (!_decimalDigits.TryGetValue(current.DecimalDigits, out var digits))
						{
							digits = 2;
						}

						current.DecimalDigits = digits;

						// The prefix is kept when the service returns no record or a record with a
						// null symbol.
						current.SymbolPrefix =
							_currencySymbolService.GetSymbolRecord(current.SymbolPrefix)?.symbol
								?? current.SymbolPrefix;
					});
		}
	}
}
