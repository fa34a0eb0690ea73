using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ClientAccountCreationDateMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
        }
    }
}
