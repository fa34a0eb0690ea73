/*
 * Response of ListOpenPositions, holding the positions in a single OpenPositions list of
 * ApiOpenPositionDTO.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response
{
    [DataContract]
    public class ListOpenPositionsResponseDTO
    {
        [DataMember]
        public IList<ApiOpenPositionDTO> OpenPositions { get; set; }
    }
}
