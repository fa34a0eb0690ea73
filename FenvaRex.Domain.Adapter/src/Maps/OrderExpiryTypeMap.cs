/*
 * Registers on Mapster's global configuration, not an injected mapper, how an order request yields
 * its expiry type.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class OrderExpiryTypeMap : IMap
    {
        public void Register()
        {
            // A plain cast: any integer passes, defined member or not.
            TypeAdapterConfig<ApiOrderRequestDTO, OrderExpiryType>.NewConfig()
                .MapWith(dto => (OrderExpiryType)dto.ExpiryType);
        }
    }
}
