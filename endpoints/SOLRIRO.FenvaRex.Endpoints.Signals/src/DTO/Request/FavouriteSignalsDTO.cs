/*
 * Request body for saving favourites: an account id plus a list of FavouriteDTO entries, sent by
 * ISignalsEndpoint.AddFavouriteSignals. FavouriteSignals has no initializer, so it stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request
{
    [DataContract]
    public class FavouriteSignalsDTO
    {
        [DataMember]
        public int ClientAccountId
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public List<FavouriteDTO> FavouriteSignals
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
