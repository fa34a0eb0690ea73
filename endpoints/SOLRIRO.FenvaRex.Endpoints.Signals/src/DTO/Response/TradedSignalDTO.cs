/*
 * Links a signal to an order placed from it, with a list of TradedSignalOrderDetailsDTO steps for
 * that order. Both ids are plain ints and read as 0 when missing, and OrderDetails stays null
 * unless assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
    [DataContract]
    public class TradedSignalDTO
    {
        #region Public Properties
        [DataMember]
        public int SignalId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public int OrderId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public List<TradedSignalOrderDetailsDTO> OrderDetails
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion Public Properties
    }
}
