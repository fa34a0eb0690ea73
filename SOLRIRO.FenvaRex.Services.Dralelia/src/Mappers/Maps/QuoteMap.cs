/*
 * Supplies the table that converts named, untyped quote fields into a QuoteDTO, with one setter
 * per key. Each setter first checks for null or empty text and then parses. Bid, PrevBid, Offer,
 * PrevOffer, High, Low, Price, Change and PercentageChange become decimals read with the invariant
 * culture. ChangeCount is a long, the decimal-place counts are ints, Indicative uses bool.Parse,
 * and QuoteDate uses the current culture. Map is an expression-bodied property, so each read
 * builds a new dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
	public class QuoteMap : MapBase<QuoteDTO>
	{
		/// <summary>
		/// BidTone and OfferTone turn empty text into null. Description, MarketStatus, AuditId and
		/// ExchangeCode keep an empty string instead. Because the invariant culture is used,
		/// "1.2345" parses as 1.2345 whatever the server locale is. Indicative accepts only the
		/// words true or false, in any letter case, so "1" throws a FormatException.
		/// </summary>
		public override Dictionary<string, Action<QuoteDTO, object>> Map => new Dictionary<string, Action<QuoteDTO, object>>()
		{
			{"MarketId", (p, v) => p.MarketId = v?.ToString()},
			{"Description", (p, v) => p.Description = v?.ToString()},
			{"Indicative", (p, v) => p.Indicative = (v == null || v.ToString() == string.Empty) ? (bool?)null : bool.Parse(v.ToString())},
			{"ChangeCount", (p, v) => p.ChangeCount = (v == null || v.ToString() == string.Empty) ? (long?)null : long.Parse(v.ToString())},
			{"MarketStatus", (p, v) => p.MarketStatus = v?.ToString()},
			{"Bid", (p, v) => p.Bid = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"BidTone", (p, v) => p.BidTone = (v == null || v.ToString() == string.Empty) ? (string)null : v.ToString()},
			{"PrevBid", (p, v) => p.PrevBid= (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"Offer", (p, v) => p.Offer = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"OfferTone", (p, v) => p.OfferTone = (v == null || v.ToString() == string.Empty) ? (string)null : v.ToString()},
			{"PrevOffer", (p, v) => p.PrevOffer = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"DecimalPlaces", (p, v) => p.DecimalPlaces = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"QuoteDecimalPlaces", (p, v) => p.QuoteDecimalPlaces = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
			{"High", (p, v) => p.High = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"Low", (p, v) => p.Low = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"Price", (p, v) => p.Price = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"Change", (p, v) => p.Change = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"PercentageChange", (p, v) => p.PercentageChange = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"QuoteDate", (p, v) => p.QuoteDate = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
			{"AuditId", (p, v) => p.AuditId = v?.ToString()},
			{"ExchangeCode", (p, v) => p.ExchangeCode = v?.ToString()},
		};
	}
}
