/*
 * Registers the Mapster rule that turns an account operator DTO into the domain operator, taking
 * the user name from the DTO's operator name.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using SOLRIRO.Common;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AccountOperatorMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
            TypeAdapterConfig<AccountOperatorDTO, AccountOperator>
                .NewConfig()
                .Map(dest => dest.UserName, src => src.OperatorName);
        }
    }
}
