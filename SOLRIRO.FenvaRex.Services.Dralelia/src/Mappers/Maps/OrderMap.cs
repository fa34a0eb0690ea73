/*
 * Gives OrderDTO a table from stream field name to setter. Each setter passes the raw value
 * through one of MapBase's nullable converters, chosen by the type of the property it sets. The
 * constructor builds the table once for each OrderMap instance and exposes it through a
 * getter-only Map. Map therefore cannot be swapped for another dictionary afterwards, though the
 * dictionary itself can still be changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// Plain orders carry no close or profit fields here, unlike DMAOrderMap; keep matching
    /// entries in the two maps converting alike.
    /// </summary>
    public class OrderMap: MapBase<OrderDTO>
    {
        /// <summary>
        /// NoInlining on this constructor and on the Map getter tells the JIT to keep each as a
        /// real call instead of copying its body into callers. The converter follows the property
        /// type. CurrencyId, Validity, Status, OrderId and TradingAccountId use the 32-bit integer
        /// converter. MarketId and IfDoneParentOrderId use the 64-bit one. Level, Margin, Quantity
        /// and the distance fields use decimal. The Prov flags, ProvGTDisClientDate included, use
        /// boolean, and ProvGTDTime uses DateTime. A matching entry in DMAOrderMap should use the
        /// same converter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderMap()
        {
            // Keys must match the stream field names exactly; a field absent from this map is left
            // unchanged on the DTO, and a duplicate key throws when the map is built.
            Map = new Dictionary<string, Action<OrderDTO, object>>
            {
                {
                    "CurrencyId",
                    (p, v) => p.CurrencyId = ConvertFieldToNInt32(v)
                },
                {
                    "Level",
                    (p, v) => p.Level = ConvertFieldToNDecimal(v)
                },
                {
                    "MarketId",
                    (p, v) => p.MarketId = ConvertFieldToNInt64(v)
                },
                {
                    "Margin",
                    (p, v) => p.Margin = ConvertFieldToNDecimal(v)
                },
                {
                    "ProvGTDTime",
                    (p, v) => p.ProvGTDTime = ConvertFieldToNDateTime(v)
                },
                {
                    "ProvIfd",
                    (p, v) => p.ProvIfd = ConvertFieldToNBoolean(v)
                },
                {
                    "ProvIfDone",
                    (p, v) => p.ProvIfDone = ConvertFieldToNBoolean(v)
                },
                {
                    "ProvLimitOrderDistance",
                    (p, v) => p.ProvLimitOrderDistance = ConvertFieldToNDecimal(v)
                },
                {
                    "ProvOtc",
                    (p, v) => p.ProvOtc = ConvertFieldToNBoolean(v)
                },
                {
                    "ProvStopLimitOrderDistance",
                    (p, v) => p.ProvStopLimitOrderDistance = ConvertFieldToNDecimal(v)
                },
                {
                    "ProvStopOrderDistance",
                    (p, v) => p.ProvStopOrderDistance = ConvertFieldToNDecimal(v)
                },
                {
                    "ProvTrailingStop",
                    (p, v) => p.ProvTrailingStop = ConvertFieldToNBoolean(v)
                },
                {
                    "ProvGTDisClientDate",
                    (p, v) => p.ProvGTDisClientDate = ConvertFieldToNBoolean(v)
                },
                {
                    "Validity",
                    (p, v) => p.Validity = ConvertFieldToNInt32(v)
                },
                {
                    "Quantity",
                    (p, v) => p.Quantity = ConvertFieldToNDecimal(v)
                },
                {
                    "Status",
                    (p, v) => p.Status = ConvertFieldToNInt32(v)
                },
                {
                    "IfDoneParentOrderId",
                    (p, v) => p.IfDoneParentOrderId = ConvertFieldToNInt64(v)
                },
                {
                    "OrderId",
                    (p, v) => p.OrderId = ConvertFieldToNInt32(v)
                },
                {
                    "TradingAccountId",
                    (p, v) => p.TradingAccountId = ConvertFieldToNInt32(v)
                }
            };
        }

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<OrderDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
