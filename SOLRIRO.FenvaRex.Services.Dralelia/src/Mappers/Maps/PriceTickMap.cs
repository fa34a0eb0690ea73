/*
 * Supplies a field-name-to-setter table for price ticks. Every entry hands the raw value to
 * DataTypeConverter.Convert with the target property's type. Numbers parse with the invariant
 * culture, so "1.2345" gives 1.2345m whatever the thread's culture is. Enum names parse
 * case-insensitively.
 */
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// Maps the price tick fields onto PriceDTO (the PriceMap in PriceMap.cs maps market information
    /// fields that PriceDTO does not have). Empty values leave the property at its default.
    /// </summary>
    internal class PriceMap : MapBase<PriceDTO>
    {
        /// <summary>
        /// Built once when the instance is created and reused on every read, unlike QuoteMap, which
        /// builds a new table on each access. Convert turns null or empty text into default(T) and
        /// assigns it, so an empty Bid writes 0m and an empty TickDate writes DateTime.MinValue.
        /// Text that does not parse, such as "abc" for Bid, throws from ChangeType, and an unknown
        /// enum name throws from Enum.Parse.
        /// </summary>
        public override Dictionary<string, Action<PriceDTO, object>> Map { get; } = new Dictionary<string, Action<PriceDTO, object>>
        {
            {"MarketId", (p, v) => p.MarketId = DataTypeConverter.Convert<int>(v)},
            {"AuditId", (p, v) => p.AuditId = DataTypeConverter.Convert<int>(v)},
            {"Bid", (p, v) => p.Bid = DataTypeConverter.Convert<decimal>(v)},
            {"Offer", (p, v) => p.Offer = DataTypeConverter.Convert<decimal>(v)},
            {"Price", (p, v) => p.Price = DataTypeConverter.Convert<decimal>(v)},
            {"High", (p, v) => p.High = DataTypeConverter.Convert<decimal>(v)},
            {"Low", (p, v) => p.Low = DataTypeConverter.Convert<decimal>(v)},
            {"Change", (p, v) => p.Change = DataTypeConverter.Convert<decimal>(v)},
            {"Direction", (p, v) => p.Direction = DataTypeConverter.Convert<DirectionType>(v)},
            {"TickDate", (p, v) => p.TickDate = DataTypeConverter.Convert<DateTime>(v)},
            {"StatusSummary", (p, v) => p.StatusSummary = DataTypeConverter.Convert<MarketStatusSummary>(v)},
            {"Delta", (p, v) => p.Delta = DataTypeConverter.Convert<decimal>(v)},
            {"ImpliedVolatility", (p, v) => p.ImpliedVolatility = DataTypeConverter.Convert<decimal>(v)},
            {"MktState", (p, v) => p.MktState = DataTypeConverter.Convert<MktState>(v)},
        };
    }
}
