/*
 * Response wrapper that both GetSignals and GetSignalById deserialize into. It holds one list of
 * SignalDTO items, which is null unless the payload or a caller sets it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class SignalsResponseDTO
    {
        #region Public Properties

        [DataMember]
        public List<SignalDTO> Signals
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion Public Properties
    }
}
