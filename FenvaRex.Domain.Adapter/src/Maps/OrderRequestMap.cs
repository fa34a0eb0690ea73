/*
 * Builds an ApiOrderRequestDTO from a TicketContract using the mapper and logger from
 * TransactionRequestMapBase. The integer ExpiryType it writes is what OrderExpiryTypeMap casts
 * back.
 */
using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using System.Linq;
using FenvaRex.Domain.Services.Interfaces;
using NLog;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class OrderRequestMap : TransactionRequestMapBase
    {
        private readonly IDMAOrdersIDService _dmaOrdersIdService;
        public override void Register()
        {
            // Each field is set explicitly. IsLimitOrder is always true, and IsTrade is true only
            // when OrderType is Order. Side and expiry are cast to int, and Quantity drops any
            // fraction of the position amount, so 2.7 becomes 2.
            _mapper.Config.NewConfig<TicketContract, ApiOrderRequestDTO>()
                .AfterMapping((src, dest)  => {
                    // Passes the built request to the DMA orders ID service and hands that call's
                    // result, with the logger, to TryToLogException.
                    LoggedExceptionHelper.TryToLogException(_dmaOrdersIdService.SetDMaOrdersService(dest), logger);
                })
                .MapWith(src =>
                            new ApiOrderRequestDTO
                            {
                                AssetId = src.AssetId,
                                BuySell = (int)src.Operator,
                                ExpiryType = (int)src.ExpiryType,
                                IfDone = src.IfDone.ToOption().MapOrDefault(dto => _mapper.Map<ApiIfDoneRequestDTO[]>(dto)),
                                IsTrade = src.OrderType == OrderType.Order,
                                IsLimitOrder = true,
                                IsForceOpen = src.IsForceOpen,
                                OcoParentId = src.OcoParentId,
                                Price = src.Price,
                                Quantity = src.Position.MapTo(p => (int)p.Amount),
                                TimeInForceDate = src.ExpiryDate,
                                IsBid = src.IsBid,
                            });
        }
    }
}
