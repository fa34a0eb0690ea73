/*
 * Builds a lookup from raw field names to setters that fill a PriceAlertDTO from untyped values.
 * Each setter takes the DTO and a value, turns the value into text with ToString, and parses it
 * into the property's type. Null or empty input sets nullable numbers, dates, flags and enums to
 * null. Text properties keep an empty string as it is. Numeric and date parsing uses the current
 * culture, and text that cannot be parsed throws instead of being skipped.
 */
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// Supplies only the key-to-setter table to its MapBase parent. The dictionary uses the default
    /// comparer, so its keys are case-sensitive.
    /// </summary>
    public class PriceAlertMap : MapBase<PriceAlertDTO>
    {
        /// <summary>
        /// PriceDirection is the only enum here parsed with case ignored. UpdateStatus and Status
        /// are parsed case-sensitively, but they also treat the literal text NULL as null. So
        /// "NULL" gives null for Status, while the same text makes Enum.Parse throw for
        /// PriceDirection. Duration and StrategyId parse as int and AuthorizationNumber as long, so
        /// digits beyond those ranges throw an overflow.
        /// </summary>
        public override Dictionary<string, Action<PriceAlertDTO, object>> Map => new Dictionary<string, Action<PriceAlertDTO, object>>()
        {
            {"MarketId", (p, v) => p.MarketId = v?.ToString()},
            {"MarketName", (p, v) => p.MarketName = v?.ToString()},
            {"MarketRate", (p, v) => p.MarketRate = (v == null || v.ToString() == string.Empty) ? (double?)null : double.Parse(v.ToString())},
            {"MarketUpdated", (p, v) => p.MarketUpdated = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
            {"EmailAccount", (p, v) => p.EmailAccount = v?.ToString()},
            {"DateTimeCreateUTC", (p, v) => p.DateTimeCreateUTC = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
            {"Duration", (p, v) => p.Duration = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
            {"Trigger", (p, v) => p.Trigger = (v == null || v.ToString() == string.Empty) ? (bool?)null : bool.Parse(v.ToString())},
            {"DateTimeTriggeredUTC", (p, v) => p.DateTimeTriggeredUTC = (v == null || v.ToString() == string.Empty) ? (DateTimeOffset?)null : DateTimeOffset.Parse(v.ToString())},
            {"PriceDirection", (p, v) => p.PriceDirection = (v == null || v.ToString() == string.Empty) ? (CIPriceDirection?)null : (CIPriceDirection)Enum.Parse(typeof(CIPriceDirection), v.ToString(), ignoreCase: true) },
            {"StrategyId", (p, v) => p.StrategyId = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString())},
            {"AuthorizationNumber", (p, v) => p.AuthorizationNumber = (v == null || v.ToString() == string.Empty) ? (long?)null : long.Parse(v.ToString())},
            {"AppKey", (p, v) => p.AppKey= v?.ToString()},
            {"UpdateStatus", (p, v) => p.UpdateStatus= (v == null || v.ToString() == string.Empty || v.ToString() == "NULL") ? (UpdateStatus?)null : (UpdateStatus)Enum.Parse(typeof(UpdateStatus), v.ToString()) },
            {"Status", (p, v) => p.Status= (v == null || v.ToString() == string.Empty || v.ToString() == "NULL") ? (CIPriceAlertStatus?)null : (CIPriceAlertStatus)Enum.Parse(typeof(CIPriceAlertStatus), v.ToString()) },
        };
    }
}
