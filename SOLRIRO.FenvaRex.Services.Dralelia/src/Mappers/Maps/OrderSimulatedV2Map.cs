/*
 * Copies named fields of a simulated order record onto an OrderSimulatedV2DTO. The Map table pairs
 * each snake_case field name with a setter. The setter converts the untyped value with the
 * project's conversion extensions, or with a direct cast for text, and assigns one DTO property.
 * The class adds no state or behaviour beyond this table.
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
    /// Only the fifteen names in Map have setters here; a field whose name has no entry gets no
    /// setter from this class.
    /// </summary>
    public class OrderSimulatedV2Map : MapBase<OrderSimulatedV2DTO>
    {
        #region constants

        /// <summary>
        /// These constants are the exact keys of Map, and the dictionary uses the default
        /// case-sensitive ordinal string comparison, so "Market_Id" would not match "market_id".
        /// </summary>
        private const string MarketIdFieldName = "market_id";        
        private const string OrderDirectionIdFieldName = "order_direction_id";
        private const string QuantityFieldName = "quantity";      
        private const string CommissionFieldName = "commission";
        private const string TaxFieldName = "tax";        
        private const string RequestIdFieldName = "request_id";
        private const string ClientAccountIdFieldName = "client_account_id";
        private const string OrderReasonIdFieldName = "order_reason_id";        
        private const string ReasonTextFieldName = "reason_text";
        private const string TransactionIdFieldName = "transaction_id";
        private const string StatusIdFieldName = "status_id";
        /// <summary>
        /// The "level" field fills TriggerPrice; the DTO is not given a property named after the
        /// field.
        /// </summary>
        private const string LevelFieldName = "level";
        private const string TotalValueFieldName = "total_value";
        private const string OrderValueFieldName = "order_value";
        /// <summary>
        /// This key is "fx_conversion" and sets FxConversion, while the full order map uses
        /// "fx_conversion_charge" for FxConversionCharge.
        /// </summary>
        private const string FxConversionFieldName = "fx_conversion";

        #endregion

        #region Properties

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException when the map is built. Each instance gets its own dictionary. The
        /// getter-only property fixes that reference but leaves its entries mutable. Enum casts
        /// after ToInt do not check that the value is defined, so an unknown direction or status id
        /// is stored unchanged. The (string) cast for reason_text passes null through but throws
        /// InvalidCastException for any non-string value.
        /// </summary>
        public override Dictionary<string, Action<OrderSimulatedV2DTO, object>> Map { get; } = new Dictionary<string, Action<OrderSimulatedV2DTO, object>>
            {
                { MarketIdFieldName, (p, v) => p.MarketId = v.ToInt() }, 
                { OrderDirectionIdFieldName, (p, v) => p.OrderDirectionId = (OrderDirectionType)v.ToInt() }, 
                { QuantityFieldName, (p, v) => p.Quantity = v.ToDecimal() }, 
                { CommissionFieldName, (p, v) => p.Commission = v.ToDecimal() }, 
                { TaxFieldName, (p, v) => p.Tax = v.ToDecimal() }, 
                { RequestIdFieldName, (p, v) => p.RequestId = v.ToGuid() }, 
                { ClientAccountIdFieldName, (p, v) => p.ClientAccountId = v.ToInt() },
                { OrderReasonIdFieldName, (p, v) => p.OrderReasonId = v.ToInt() }, 
                { ReasonTextFieldName, (p, v) => p.ReasonText = (string)v },
                { TransactionIdFieldName, (p, v) => p.TransactionId = v.ToGuid() },
                { StatusIdFieldName, (p, v) => p.StatusId = (OrderStatus)v.ToInt() }, 
                { LevelFieldName, (p, v) => p.TriggerPrice = v.ToDecimal() },
                { TotalValueFieldName, (p, v) => p.TotalValue = v.ToDecimal() },
                { OrderValueFieldName, (p, v) => p.OrderValue = v.ToDecimal() },
                { FxConversionFieldName, (p, v) => p.FxConversion = v.ToDecimal() }
            };

        #endregion
    }
}
