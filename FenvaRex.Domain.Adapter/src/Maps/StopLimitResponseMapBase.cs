/*
 * Registers how an API order response becomes either a stop response or a limit response. Both go
 * through one factory call that adds translated status texts from the system values repository.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class StopLimitResponseMapBase : IMap
    {
        readonly IStopLimitResponseFactory _stopLimitResponseFactory;
        readonly ISystemValuesRepository _systemValuesRepository;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitResponseMapBase(IMapper mapper, IStopLimitResponseFactory stopLimitResponseFactory,
            ISystemValuesRepository systemValuesRepository)
        {
            _mapper = mapper;
            _stopLimitResponseFactory = stopLimitResponseFactory;
            _systemValuesRepository = systemValuesRepository;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // Both registrations share Create, and the type argument alone decides whether the
            // factory builds a stop response or a limit response.
            _mapper.Config.NewConfig<ApiOrderResponseDTO, IStopResponse>().MapWith(src => Create<IStopResponse>(src));
            _mapper.Config.NewConfig<ApiOrderResponseDTO, ILimitResponse>().MapWith(src => Create<ILimitResponse>(src));
        }

        /// <summary>
        /// The class constraint together with IStopLimitResponseBase limits T to the response
        /// interfaces the factory can build.
        /// </summary>
        private T Create<T>(ApiOrderResponseDTO src) where T : class, IStopLimitResponseBase
        {
            // OrderTypeId is cast by its number. The status and the status reason are each
            // translated under their own lookup type, and the raw values are passed along as well.
            return _stopLimitResponseFactory.Create<T>(src.OrderId, src.StatusReason, src.Status, (OrderType)src.OrderTypeId, src.Price, src.Quantity,
                src.TriggerPrice, src.CommissionCharge, src.GuaranteedPremium, _systemValuesRepository.GetTranslation(SystemLookupType.OrderStatus, src.Status),
                _systemValuesRepository.GetTranslation(SystemLookupType.OrderStatusReason, src.StatusReason));
        }
    }
}
