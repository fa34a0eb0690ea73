/*
 * Carries one favourite entry, pairing a market id with a signal id. Under DataContract only
 * members marked DataMember are serialized, so both properties go over the wire.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request
{
    [DataContract]
    public class FavouriteDTO
    {
        [DataMember]
        public int MarketId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public int SignalId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
