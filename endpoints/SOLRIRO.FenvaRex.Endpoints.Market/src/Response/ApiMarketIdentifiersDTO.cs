/*
 * Declares a data-contract response type holding three private string fields: identifierCode, isin
 * and sedol.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiMarketIdentifiersDTO
    {
        private string identifierCode;
        private string isin;
        private string sedol;
    }
}
