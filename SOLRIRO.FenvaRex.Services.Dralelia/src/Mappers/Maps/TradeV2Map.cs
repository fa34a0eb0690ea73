/*
 * Defines which trade fields make up a TradeV2DTO and how each raw value is converted. When this
 * map is given to MapperBase, the entry order is the update's field order: Id is read at position
 * 1, TradeID at 2, Price at 16, and so on up to Reference at 23.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// Maps Dralelia field names of a trade update onto a TradeV2DTO; each entry converts one
    /// raw value and writes it to one property.
    /// </summary>
    public class TradeV2Map : MapBase<TradeV2DTO>
    {
        #region Public properties

        /// <summary>
        /// The property initializer builds this dictionary once per instance, and the getter
        /// returns that same object, so Schema and mapping share one order. Inserting, removing or
        /// reordering an entry shifts every later field; for example, a new entry after Price moves
        /// QSID from 17 to 18. Text fields use ToString, and since MapperBase turns empty values
        /// into null, an empty TradeID becomes null. A DataTypeConverter call that throws is logged
        /// by MapperBase and leaves that property unset.
        /// </summary>
        public override Dictionary<string, System.Action<TradeV2DTO, object>> Map
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        } = new Dictionary<string, System.Action<TradeV2DTO, object>>()
                {
                    {"Id", (p, v) => p.Id = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<long?>(v)},
                    {"TradeID", (p, v) => p.TradeId = v?.ToString() ?? null},
                    {"DateTime", (p, v) => p.DateTime = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<System.DateTime?>(v)},
                    {"Execution_Type", (p, v) => p.ExecutionType = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.ValueOrNull(v)},
                    {"Auto", (p, v) => p.Auto = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<bool?>(v)},
                    {"Direction", (p, v) => p.Direction = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.ValueOrNull(v)},
                    {"LimitOrderExpiry", (p, v) => p.LimitOrderExpiry = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<System.DateTime?>(v)},
                    {"MarketID", (p, v) => p.MarketId = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<long?>(v)},
                    {"Nonce", (p, v) => p.Nonce = v?.ToString() ?? null},
                    {"OCO", (p, v) => p.Oco = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<bool?>(v)},
                    {"OffsetAuto", (p, v) => p.OffsetAuto = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<bool?>(v)},
                    {"OrderId", (p, v) => p.OrderId = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<long?>(v)},
                    {"OrderType", (p, v) => p.OrderType = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.ValueOrNull(v)},
                    {"ParentOrderId", (p, v) => p.ParentOrderId = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<long?>(v)},
                    {"PositionId", (p, v) => p.PositionId = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<long?>(v)},
                    {"Price", (p, v) => p.Price = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<decimal?>(v)},
                    {"QSID", (p, v) => p.Qsid = v?.ToString() ?? null},
                    {"Quantity", (p, v) => p.Quantity = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<decimal?>(v)},
                    {"StopDistance", (p, v) => p.StopDistance = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<decimal?>(v)},
                    {"TailOffset", (p, v) => p.TailOffset = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<decimal?>(v)},
                    {"FillPrice", (p, v) => p.FillPrice = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.Convert<decimal?>(v)},
                    {"TradeType", (p, v) => p.TradeType = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.ValueOrNull(v)},
                    {"Reference", (p, v) => p.Reference = SOLRIRO.FenvaRex.Services.Dralelia.Utilities.DataTypeConverter.ValueOrNull(v)}
                };
    }

    #endregion
}
