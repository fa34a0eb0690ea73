/*
 * Performance summary for one underlying, returned in a list by SignalPerformanceResponseDTO. It
 * holds the underlying name and session duration as strings, the individual signals, optional
 * averages, and hit rates keyed by string. Neither collection has an initializer, so each stays
 * null unless the payload or a caller fills it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class SignalPerformanceDTO
    {
        [DataMember]
        public string UnderlyingName
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string SessionDuration
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public List<PerformanceAvailableSignalsDTO> AvailableSignals
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// AveragePips and AverageSpread are nullable, so an absent average stays null rather than
        /// looking like a real average of 0.
        /// </summary>
        [DataMember]
        public decimal? AveragePips
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public decimal? AverageSpread
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Maps a string key to a HitRateDTO. Nothing here limits which keys appear or how many
        /// there are.
        /// </summary>
        [DataMember]
        public IDictionary<string, HitRateDTO> HitRates
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
