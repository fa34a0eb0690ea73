/*
 * Registers the conversion of a client account creation date, given as Seconds and Nanos parts,
 * into the domain creation date model by passing both parts to its constructor.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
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
            TypeAdapterConfig<ClientAccountCreationDateDTO, IClientAccountCreationDate>.NewConfig().MapWith(src => new ClientAccountCreationDate(src.Seconds, src.Nanos));
        }
    }
}
