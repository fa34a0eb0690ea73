/*
 * Builds the field table used to fill a DMAOrderDTO from named values. Each of the 24 entries ties
 * one field name to a setter that runs the raw object through a typed conversion helper (Int32,
 * Int64, Decimal, Boolean or DateTime) and assigns the result. The table is created in the
 * constructor and exposed through the get-only Map property, so each instance has its own table
 * and the reference cannot be replaced after construction. The dictionary itself is still mutable.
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
    /// The generic argument fixes the setter signature as Action&lt;DMAOrderDTO, object&gt;, so
    /// every lambda receives the target order first and the raw value second.
    /// </summary>
    public class DMAOrderMap : MapBase<DMAOrderDTO>
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor into its callers; the whole
        /// table is rebuilt for each new instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderMap()
        {
            // Each converter must return a type assignable to its property, so changing a DTO
            // property type means changing its converter here. Id, MarketId and
            // IfDoneParentOrderId use Int64; CloseReason, CurrencyId, OrderRouteSuppLevelClient,
            // Validity and Status use Int32. ClosePrice, GrossProfitAndLoss, Level, Margin,
            // Quantity and the three distance fields use Decimal; the seven flags use Boolean;
            // ProvGTDTime alone uses DateTime. Keys are case-sensitive, and ProvIfd and ProvIfDone
            // are separate keys writing separate properties, so an incoming field must match the
            // exact spelling.
            Map = new Dictionary<string, Action<DMAOrderDTO, object>>
            {
                {
                    "CloseReason",
                    (p, v) => p.CloseReason = ConvertFieldToNInt32(v)
                },
                {
                    "ClosePrice",
                    (p, v) => p.ClosePrice = ConvertFieldToNDecimal(v)
                },
                {
                    "CurrencyId",
                    (p, v) => p.CurrencyId = ConvertFieldToNInt32(v)
                },
                {
                    "OrderRouteSuppLevelClient",
                    (p, v) => p.OrderRouteSuppLevelClient = ConvertFieldToNInt32(v)
                },
                {
                    "GrossProfitAndLoss",
                    (p, v) => p.GrossProfitAndLoss = ConvertFieldToNDecimal(v)
                },
                {
                    "Id",
                    (p, v) => p.Id = ConvertFieldToNInt64(v)
                },
                {
                    "IsCloseBet",
                    (p, v) => p.IsCloseBet = ConvertFieldToNBoolean(v)
                },
                {
                    "IsOpenBet",
                    (p, v) => p.IsOpenBet = ConvertFieldToNBoolean(v)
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
                }
            };
        }

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<DMAOrderDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
