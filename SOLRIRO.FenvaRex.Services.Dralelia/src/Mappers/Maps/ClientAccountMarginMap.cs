/*
 * Holds a fixed table from update field names to setters that write each value into a
 * ClientAccountMarginDTO. The constructor fills the table once, and the get-only Map override
 * exposes it. Amount fields pass through ConvertFieldToNDecimal, while the currency code stays
 * text.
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
    /// Maps client account margin updates onto ClientAccountMarginDTO; amounts become nullable decimals.
    /// </summary>
    internal class ClientAccountMarginMap : MapBase<ClientAccountMarginDTO>
    {
        /// <summary>
        /// Map has only a getter, so this constructor is the only place the table can be assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAccountMarginMap()
        {
            // Keys use the default case-sensitive comparer, so "cash" would not match "Cash", and
            // a repeated key would throw at construction. CurrencyIsoCode keeps null as null; a
            // value of 5 becomes "5".
            Map = new Dictionary<string, Action<ClientAccountMarginDTO, object>>
            {
                {"Cash", (p, v) => p.Cash = ConvertFieldToNDecimal(v)},
                {"Margin", (p, v) => p.Margin = ConvertFieldToNDecimal(v)},
                {"MarginIndicator", (p, v) => p.MarginIndicator = ConvertFieldToNDecimal(v)},
                {"NetEquity", (p, v) => p.NetEquity = ConvertFieldToNDecimal(v)},
                {"OpenTradeEquity", (p, v) => p.OpenTradeEquity = ConvertFieldToNDecimal(v)},
                {"TradeableFunds", (p, v) => p.TradeableFunds = ConvertFieldToNDecimal(v)},
                {"PendingFunds", (p, v) => p.PendingFunds = ConvertFieldToNDecimal(v)},
                {"TradingResource", (p, v) => p.TradingResource = ConvertFieldToNDecimal(v)},
                {"TotalMarginRequirement", (p, v) => p.TotalMarginRequirement = ConvertFieldToNDecimal(v)},
                {"CryptoValue", (p, v) => p.CryptoValue = ConvertFieldToNDecimal(v)},
                {"CryptoPnl", (p, v) => p.CryptoPnl = ConvertFieldToNDecimal(v)},
                {"CurrencyIsoCode", (p, v) => p.CurrencyIsoCode = v?.ToString()},
            };
        }

        #region Public Virtual Properties

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<ClientAccountMarginDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
