/*
 * Top-level response of ISignalsEndpoint.GetSignalsPerformance, wrapping a list of per-underlying
 * SignalPerformanceDTO entries. The list is null until deserialization or a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class SignalPerformanceResponseDTO
    {
        #region Public Properties

        [DataMember]
        public List<SignalPerformanceDTO> SignalPerformance
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion Public Properties
    }
}
