/*
 * Copies named fields of a full order record onto an OrderV2DTO, using the same table pattern as
 * the simulated order map but with a larger field set. Each entry in Map binds a snake_case field
 * name to a setter that converts the untyped value and assigns one property. Numeric ids become
 * ints or enums, amounts become decimals, identifiers become Guids and timestamps become
 * DateTimes, all through the project's conversion extensions. Text fields use a direct string
 * cast.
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
    /// Map has twenty-seven entries, one for each constant below, and includes fields the simulated
    /// map lacks, such as order_id, expiry, version and fill_level.
    /// </summary>
    public class OrderV2Map : MapBase<OrderV2DTO>
    {
        #region constants

        private const string MarketIdFieldName = "market_id";
        /// <summary>
        /// Keys are matched with case-sensitive ordinal comparison, so each constant must equal the
        /// incoming field name exactly.
        /// </summary>
        private const string OrderIdFieldName = "order_id";
        private const string MarketNameFieldName = "market_name";
        private const string OrderDirectionIdFieldName = "order_direction_id";
        private const string OrderTypeIdFieldName = "order_type_id";
        private const string QuantityFieldName = "quantity";        
        /// <summary>
        /// As in the simulated map, "level" is stored in TriggerPrice, while the separate
        /// "fill_level" key fills FillLevel.
        /// </summary>
        private const string LevelFieldName = "level";
        private const string OrderExpiryIdFieldName = "order_expiry_id";
        /// <summary>
        /// Both this and last_changed_date_time_utc pass through ToDateTime, and nothing in this
        /// map sets or checks the DateTimeKind.
        /// </summary>
        private const string ExpiryDateTimeUtcFieldName = "expiry_date_time_utc";
        private const string StatusIdFieldName = "status_id";
        private const string CurrencyIdFieldName = "currency_id";        
        private const string OriginalQuantityFieldName = "original_quantity";        
        private const string RequestIdFieldName = "request_id";
        private const string ClientAccountIdFieldName = "client_account_id";
        private const string TaxFieldName = "tax";
        private const string CommissionFieldName = "commission";
        /// <summary>
        /// The "execution_policy_id" field sets ExecutionPolicyType, not a property ending in Id.
        /// </summary>
        private const string ExecutionPolicyIdFieldName = "execution_policy_id";
        private const string ReasonTextFieldName = "reason_text";
        private const string OrderReasonIdFieldName = "order_reason_id";
        /// <summary>
        /// Here the key carries the "_charge" suffix and sets FxConversionCharge, unlike the
        /// simulated map's "fx_conversion" key for FxConversion.
        /// </summary>
        private const string FxConversionChargeFieldName = "fx_conversion_charge";        
        private const string TransactionIdFieldName = "transaction_id";
        /// <summary>
        /// Several of the last constants drop the FieldName suffix, but they are used as Map keys
        /// exactly like the others.
        /// </summary>
        private const string FillLevelName = "fill_level";
        private const string VersionFieldName = "version";
        private const string RequestTypeIdName = "request_type_id";
        private const string TotalValue = "total_value";
        private const string OrderValue = "order_value";
        private const string LastChangedDateTimeUtc = "last_changed_date_time_utc";

        #endregion

        #region Properties

        /// <summary>
        /// Every pair goes through Add in the collection initializer, so a duplicate key would
        /// throw ArgumentException at construction. Enum casts such as OrderV2Type,
        /// OrderExpiryType, ExecutionVenueRequestType and ExecutionPolicyType keep any int,
        /// including undefined ones, without validation. The string casts for market_name and
        /// reason_text leave null as null but throw InvalidCastException for a value of another
        /// type.
        /// </summary>
        public override Dictionary<string, Action<OrderV2DTO, object>> Map { get; } = new Dictionary<string, Action<OrderV2DTO, object>>
            {
                { MarketIdFieldName, (p, v) => p.MarketId = v.ToInt() }, 
                { OrderIdFieldName, (p, v) => p.OrderId = v.ToInt() },
                { MarketNameFieldName, (p, v) => p.MarketName = (string)v }, 
                { OrderDirectionIdFieldName, (p, v) => p.OrderDirectionId = (OrderDirectionType)v.ToInt() }, 
                { OrderTypeIdFieldName, (p, v) => p.OrderTypeId = (OrderV2Type)v.ToInt() }, 
                { QuantityFieldName, (p, v) => p.Quantity = v.ToDecimal() }, 
                { LevelFieldName, (p, v) => p.TriggerPrice = v.ToDecimal() }, 
                { OrderExpiryIdFieldName, (p, v) => p.OrderExpiryId = (OrderExpiryType)v.ToInt() }, 
                { ExpiryDateTimeUtcFieldName, (p, v) => p.ExpiryDateTimeUtc = v.ToDateTime() }, 
                { StatusIdFieldName, (p, v) => p.StatusId = (OrderStatus)v.ToInt() }, 
                { CurrencyIdFieldName, (p, v) => p.CurrencyId = v.ToInt() }, 
                { OriginalQuantityFieldName, (p, v) => p.OriginalQuantity = v.ToDecimal() }, 
                { RequestIdFieldName, (p, v) => p.RequestId = v.ToGuid() }, 
                { ClientAccountIdFieldName, (p, v) => p.ClientAccountId = v.ToInt() }, 
                { TaxFieldName, (p, v) => p.Tax = v.ToDecimal() }, 
                { CommissionFieldName, (p, v) => p.Commission = v.ToDecimal() }, 
                { ExecutionPolicyIdFieldName, (p, v) => p.ExecutionPolicyType = (ExecutionPolicyType)v.ToInt() }, 
                { ReasonTextFieldName, (p, v) => p.ReasonText = (string)v }, 
                { OrderReasonIdFieldName, (p, v) => p.OrderReasonId = v.ToInt() }, 
                { FxConversionChargeFieldName, (p, v) => p.FxConversionCharge = v.ToDecimal() }, 
                { TransactionIdFieldName, (p, v) => p.TransactionId = v.ToGuid() },               
                { FillLevelName, (p, v) => p.FillLevel = v.ToDecimal() },
                { VersionFieldName, (p, v) => p.Version = v.ToInt() },
                { RequestTypeIdName, (p, v) => p.RequestTypeId = (ExecutionVenueRequestType)v.ToInt() },
                { TotalValue, (p, v) => p.TotalValue = v.ToDecimal() },
                { OrderValue, (p, v) => p.OrderValue = v.ToDecimal() },
                { LastChangedDateTimeUtc, (p, v) => p.LastChangedDateTimeUtc = v.ToDateTime() }
            };

        #endregion
    }
}
