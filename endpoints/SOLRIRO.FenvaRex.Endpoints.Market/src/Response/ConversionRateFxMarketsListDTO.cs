/*
 * Wraps a list of conversion-rate FX markets so it serializes as a single named member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ConversionRateFxMarketsListDTO
    {
        [DataMember]
        public IList<ConversionRateFxMarketDTO> ConversionRateFxMarkets 
        {
            get;
            set;
        }
    }
}
