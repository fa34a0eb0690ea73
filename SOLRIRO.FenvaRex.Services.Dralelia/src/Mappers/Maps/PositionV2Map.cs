/*
 * Copies named fields of a position record onto a PositionV2DTO. It uses the same table of field
 * name to converting setter as the order maps, but covers only nine fields, all set through
 * conversion extensions except the text cast for market_name.
 */
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Extensions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// A field name without an entry in Map gets no setter here. Lookups are case-sensitive, so the
    /// names below must match exactly.
    /// </summary>
    public class PositionV2Map : MapBase<PositionV2DTO>
    {        
        #region constants

        private const string MarketIdFieldName = "market_id";
        private const string MarketNameFieldName = "market_name";
        /// <summary>
        /// The key here is "direction_id" rather than the orders' "order_direction_id", yet it is
        /// cast to the same OrderDirectionType enum.
        /// </summary>
        private const string DirectionIdFieldName = "direction_id";
        private const string QuantityFieldName = "quantity";
        private const string CurrencyIdFieldName = "currency_id";
        private const string OriginalPriceFieldName = "original_price";
        private const string DateOpenedUtcFieldName = "date_opened_utc";
        private const string ClientAccountIdFieldName = "client_account_id";
        private const string PositionIdFieldName = "position_id";

        #endregion

        #region Properties

        /// <summary>
        /// Building the dictionary with an initializer means a repeated key throws
        /// ArgumentException. The DirectionId cast accepts any int without checking that the enum
        /// defines it. The market_name cast throws InvalidCastException for a non-string value.
        /// </summary>
        public override Dictionary<string, Action<PositionV2DTO, object>> Map { get; } = new Dictionary<string, Action<PositionV2DTO, object>>
            {
                { MarketIdFieldName, (p, v) => p.MarketId = v.ToInt() }, 
                { MarketNameFieldName, (p, v) => p.MarketName = (string)v }, 
                { DirectionIdFieldName, (p, v) => p.DirectionId = (OrderDirectionType)v.ToInt() }, 
                { QuantityFieldName, (p, v) => p.Quantity = v.ToDecimal() }, 
                { CurrencyIdFieldName, (p, v) => p.CurrencyId = v.ToInt() }, 
                { OriginalPriceFieldName, (p, v) => p.OriginalPrice = v.ToDecimal() }, 
                { DateOpenedUtcFieldName, (p, v) => p.DateOpenedUtc = v.ToDateTime() }, 
                { ClientAccountIdFieldName, (p, v) => p.ClientAccountId = v.ToInt() },
                { PositionIdFieldName, (p, v) => p.PositionId = v.ToInt() }
            };

        #endregion
    }
}
