/*
 * One signal inside a performance report: its id, start and expiry times, pip value, optional
 * spread, and its trigger, stop and take-profit prices. Members without a value in the payload
 * keep their defaults, so the non-nullable decimals read as 0 and the DateTimes as
 * DateTime.MinValue.
 */
using System;
using Refit;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class PerformanceAvailableSignalsDTO
    {
        #region Public Properties
        [DataMember]
        public int SignalId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Refit's AliasAs gives the two date properties the spelling ending in "UTC" wherever
        /// Refit maps this object to request parameters. It does not change the DataContract member
        /// names.
        /// </summary>
        [DataMember]
        [AliasAs("ExpirationDateTimeUTC")]
        public DateTime ExpirationDateTimeUtc
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        [AliasAs("StartDateTimeUTC")]
        public DateTime StartDateTimeUtc
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal Pip
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Spread is nullable, so a missing spread stays null instead of reading as 0 like Pip,
        /// TriggerPrice and StopPrice would.
        /// </summary>
        [DataMember]
        public decimal? Spread
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal TriggerPrice
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal StopPrice
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// TakeProfitPrice is nullable like Spread, which keeps a signal with no take-profit level
        /// distinct from one whose level is 0.
        /// </summary>
        [DataMember]
        public decimal? TakeProfitPrice
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion Public Properties
    }
}
