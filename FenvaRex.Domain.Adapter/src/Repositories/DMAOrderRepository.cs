/*
 * Places and cancels DMA orders through the DMA endpoint, mapping domain requests to DTOs and
 * replies back to ITradeOrder with the mapper. To place an order, the request is mapped, stamped
 * with a fresh client order ID from the ID service, sent, and then either the execution report is
 * mapped or an exception is thrown. To cancel, the request is built by hand with a new cancel ID
 * and the caller's order ID. Both methods check the token first, so a token that is already
 * cancelled stops them before an ID is drawn or a call is made.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Services.Interfaces;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.DMA;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single instance, so one endpoint, ID service and mapper are shared by every
    /// order placed or cancelled.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class DMAOrderRepository: IDMAOrderRepository
    {
        private readonly IDMAEndpoint _dmaEndpoint;
        private readonly IDMAOrdersIDService _dmaOrdersIdService;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderRepository(
            IDMAEndpoint dmaEndpoint,
            IDMAOrdersIDService dmaOrdersIdService,
            IMapper mapper)
        {
            _dmaEndpoint = dmaEndpoint;
            _dmaOrdersIdService = dmaOrdersIdService;
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ITradeOrder> PlaceOrder(IOrderRequest orderRequest, CancellationToken ct = default)
        {
            // This check comes before mapping, so a cancelled token throws without drawing an
            // order ID.
            ct.ThrowIfCancellationRequested();
            var dmaOrderRequest = _mapper.Map<DMAOrderRequestDTO>(orderRequest);
            // This assignment runs after mapping, so it replaces whatever the mapper set, and each
            // placement takes a new ID from the shared service.
            dmaOrderRequest.Order.ClientOrderId = _dmaOrdersIdService.GetNewOrderID();

            var response = await _dmaEndpoint.NewOrder(dmaOrderRequest, ct);
            // A rejection becomes an OrderPlacementException carrying the service message.
            if (response.Success)
            {
                // On success only the ExecutionReport is mapped, not the whole response.
                return _mapper.Map<ITradeOrder>(response.ExecutionReport);
            }

            throw new OrderPlacementException(response.StatusReasonDescription);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ITradeOrder> CancelOrder(string orderId, int tradingAccountId, int? marketId = null, CancellationToken ct = default)
        {
            ct.ThrowIfCancellationRequested();
            // The orderId goes out as ClientOrderId, together with a newly drawn cancel ID. A null
            // marketId is sent as null.
            var response = await _dmaEndpoint.CancelOrder(new DMACancelOrderRequestDTO
            {
                TradingAccountId = tradingAccountId,
                CancelClientOrderId = _dmaOrdersIdService.GetNewCancelOrderId(),
                ClientOrderId = orderId,
                MarketId = marketId
            }, ct);

            if (response != null)
            {
                // Here the whole cancel response is mapped, unlike placement, which maps only its
                // execution report.
                return _mapper.Map<ITradeOrder>(response);
            }

            // A null reply from the endpoint yields null rather than an error.
            return null;
        }
    }

}
