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
        public async Task<ITradeOrder> PlaceOrderAsync(IOrderRequest orderRequest, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // The request is mapped to the DMA DTO and serialized with the shared API settings, so
            // the endpoint receives a ready JSON string.
            var dmaNewOrderRequest = JsonConvert.SerializeObject(_mapper.Map<DMANewOrderRequestDTO>(orderRequest),
                FenvaRexApiSettingsRepository.SerializerSettings);


            var response = await _dmaEndpoint.AddNewOrderAsync(dmaNewOrderRequest, ct);
            // A filled Response wins over ConstraintError; a rejection with no Response becomes an
            // OrderPlacementException carrying the service message.
            if (response.Response != null)
            {
                return _mapper.Map<ITradeOrder>(response.Response);
            }
            else if (response.ConstraintError != null)
            {
                throw new OrderPlacementException(response.ConstraintError.ErrorMessage);
            }

            // Null is returned when the reply has neither a response nor a constraint error, so
            // callers must handle a missing order.
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ITradeOrder> CancelOrderAsync(string orderId, int tradingAccountId, int? marketId, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // The market ID is not sent; cancellation goes by order ID and trading account alone.
            var response = await _dmaEndpoint.CancelOrderAsync(orderId, tradingAccountId, ct);

            if (response != null)
            {
                return _mapper.Map<ITradeOrder>(response);
            }

            // A null reply from the endpoint yields null rather than an error.
            return null;
        }
    }

}
