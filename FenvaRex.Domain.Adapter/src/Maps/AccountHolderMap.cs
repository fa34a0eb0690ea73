/*
 * Registers a Mapster configuration that copies an account holder DTO's first and last names onto
 * the domain account holder whenever the two are mapped.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using System.Collections.Concurrent;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AccountHolderMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
            TypeAdapterConfig<AccountHolderDTO, AccountHolder>
                .NewConfig()
                .Map(dest => dest.FirstName, src => src.FirstName)
                .Map(dest => dest.LastName, src => src.LastName);
        }
    }
}
