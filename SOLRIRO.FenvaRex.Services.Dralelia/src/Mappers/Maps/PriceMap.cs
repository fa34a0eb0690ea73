/*
 * Declares the table of setters that fills a PriceDTO from untyped values keyed by field name.
 * Each entry turns its input into text and parses it into the property's type. Missing or empty
 * values leave nullable numbers, dates and enums null. Text fields such as MarketId, Name and the
 * currency codes pass an empty string through unchanged. The three enum fields Type,
 * MarginFactorUnit and WebMarketUpdate parse case-sensitively and throw on unknown names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
	/// <summary>
	/// Rollover is the one entry that uses a ToBoolean extension on string instead of bool.Parse.
	/// The null-conditional chain skips that call entirely when the value is null, so only null
	/// gives null here, and an empty string is still handed to the extension. MarketDecimalPlaces
	/// and MarketQuoteDecimalPlaces are shorts, so text above 32767 fails with an overflow instead
	/// of being truncated.
	/// </summary>
	internal class PriceMap : MapBase<PriceDTO>
	{
		/// <summary>
		/// A new dictionary is built on each access. Decimal values parse with the invariant culture;
		/// other parsing uses the current culture.
		/// </summary>
		public override Dictionary<string, Action<PriceDTO, object>> Map => new Dictionary<string, Action<PriceDTO, object>>()
		{
			{"MarketId", (p, v) => p.MarketId = v?.ToString()},
			{"Type", (p, v) => p.Type = (v == null || v.ToString() == string.Empty) ? (CIPriceType?)null : (CIPriceType)Enum.Parse(typeof(CIPriceType), v.ToString()) },
			{"Name", (p, v) => p.Name = v?.ToString()},
			{"Rollover", (p, v) => p.Rollover = v?.ToString().ToBoolean()},
			{"MarginFactor", (p, v) => p.MarginFactor = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"MarginFactorUnit", (p, v) => p.MarginFactorUnit = (v == null || v.ToString() == string.Empty) ? (MarginFactorUnits?)null : (MarginFactorUnits)Enum.Parse(typeof(MarginFactorUnits), v.ToString()) },
			{"MarginFactorCurrency", (p, v) => p.MarginFactorCurrency = v?.ToString()},
			{"MinPriceUnit", (p, v) => p.MinPriceUnit = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
			{"MinPriceUnitCurrency", (p, v) => p.MinPriceUnitCurrency = v?.ToString()},
			{"WebMarketUpdate", (p, v) => p.WebMarketUpdate = (v == null || v.ToString() == string.Empty) ? (CIWebMarketUpdate?)null : (CIWebMarketUpdate)Enum.Parse(typeof(CIWebMarketUpdate), v.ToString()) },
			{"MarketDecimalPlaces", (p, v) => p.MarketDecimalPlaces = (v == null || v.ToString() == string.Empty) ? (short?)null : short.Parse(v.ToString())},
			{"MarketQuoteDecimalPlaces", (p, v) => p.MarketQuoteDecimalPlaces = (v == null || v.ToString() == string.Empty) ? (short?)null : short.Parse(v.ToString())},

			{"QuoteCurrency", (p, v) => p.QuoteCurrency = v?.ToString()},
			{"ExpiryDateTime", (p, v) => p.ExpiryDateTime = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
			{"PriceUpdateDateTime", (p, v) => p.PriceUpdateDateTime = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
			{"QuoteMultiplier", (p, v) => p.QuoteMultiplier = (v == null || v.ToString() == string.Empty) ? (decimal?)null : decimal.Parse(v.ToString(), CultureInfo.InvariantCulture)},
		};
	}
}
