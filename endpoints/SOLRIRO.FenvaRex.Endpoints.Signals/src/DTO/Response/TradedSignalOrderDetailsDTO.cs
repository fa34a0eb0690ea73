/*
 * One step of a traded signal's order: an ActionTypeId (open, full close or part close), the
 * quantity, and optional opening and closing prices and times plus realized profit and loss. If
 * ActionTypeId is absent it defaults to 0, which matches none of its named members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class TradedSignalOrderDetailsDTO
    {
        [DataMember]
        public ActionTypeId ActionTypeId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal Quantity
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Every price, timestamp and RealizedPnL field here is nullable. A field with no value can
        /// therefore be null instead of showing 0 or DateTime.MinValue.
        /// </summary>
        [DataMember]
        public decimal? OpeningPrice
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// These DateTime? values carry whatever Kind the deserializer assigns, and nothing here
        /// converts them to UTC.
        /// </summary>
        [DataMember]
        public DateTime? OpeningTimeStamp
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal? ClosingPrice
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public DateTime? ClosingTimeStamp
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal? RealizedPnL
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
