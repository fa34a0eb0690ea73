/*
 * Fills a TradeMarginDTO from untyped values keyed by field name, with one parse-and-assign action
 * per key. Most entries map null or empty text to null. Decimals here are parsed with the current
 * culture, not the invariant culture used by the price and quote tables.
 */
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
	public class TradeMarginMap : MapBase<TradeMarginDTO>
	{
		/// <summary>
		/// Three kinds of entries break the usual pattern. CurrencyIsoCode is a direct cast, so its
		/// value must already be a string or null. OrderId stores 0 instead of null when empty, so
		/// "" gives 0 for OrderId but null for MarginRequirement. The four converted margin and OTE
		/// entries have no empty check: null throws NullReferenceException and empty text throws
		/// FormatException, so those fields must always carry a parseable value.
		/// </summary>
		public override Dictionary<string, Action<TradeMarginDTO, object>> Map => new Dictionary<string, Action<TradeMarginDTO, object>>()
		{
			{"AccountId", (p, v) => p.AccountId = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"AccountOperatorId", (p, v) => p.AccountOperatorId = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"CreatedDateTimeUTC", (p, v) => p.CreatedDateTimeUTC = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
			{"CurrencyIsoCode", (p, v) => p.CurrencyIsoCode = (string)v},
			{"LastChangedDateTimeUTC", (p, v) => p.LastChangedDateTimeUTC = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
			{"LastSequenceNumber", (p, v) => p.LastSequenceNumber = (v == null || v.ToString() == string.Empty) ? (long?)null : long.Parse(v.ToString())},
			{"MarginIndicator", (p, v) => p.MarginIndicator = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"MarginRequirement", (p, v) => p.MarginRequirement = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString())},
			{"MarketId", (p, v) => p.MarketId = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"OrderId", (p, v) => p.OrderId = (v == null || v.ToString() == string.Empty) ? 0 : int.Parse(v.ToString())},
			{"StopOrderMaxLoss", (p, v) => p.StopOrderMaxLoss = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString())},
			{"TotalMarginRequirement", (p, v) => p.TotalMarginRequirement = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString())},
			{"PreviousMarginRequirement", (p, v) => p.PreviousMarginRequirement = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString())},
			{"PreviousTotalMarginRequirement", (p, v) => p.PreviousTotalMarginRequirement = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString())},
			{"MarginRequirementConverted", (p, v) => p.MarginRequirementConverted = decimal.Parse(v.ToString())},
			{"MarginRequirementConvertedCurrencyId", (p, v) => p.MarginRequirementConvertedCurrencyId = int.Parse(v.ToString())},
			{"OTEConverted", (p, v) => p.OTEConverted = decimal.Parse(v.ToString())},
			{"OTEConvertedCurrencyId", (p, v) => p.OTEConvertedCurrencyId = int.Parse(v.ToString())},
		};
	}
}
