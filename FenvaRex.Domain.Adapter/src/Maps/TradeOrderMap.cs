/*
 * Registers how an API trade order response becomes a domain trade order. The work goes to the
 * trade order factory, with nested orders, quote and actions mapped through the same injected
 * mapper. Status texts come from the system values repository, and every created order also
 * receives the active-orders update listener processor.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class TradeOrderMap : IMap
    {
        readonly ISystemValuesRepository _systemValuesRepository;
        readonly ITradeOrderFactory _tradeOrderFactory;
        readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderMap(IMapper mapper, ISystemValuesRepository systemValuesRepository,
            ITradeOrderFactory tradeOrderFactory,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor)
        {
            _mapper = mapper;
            _systemValuesRepository = systemValuesRepository;
            _tradeOrderFactory = tradeOrderFactory;
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
        }
        
        /// <summary>
        /// Maps for IOrderDetails, IQuote and IOrderAction must also be registered on this mapper
        /// before an ApiTradeOrderResponseDTO is mapped, because the nested Map calls depend on
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // The reply's status is the instruction's; its texts come from the system values.
            _mapper.Config.NewConfig<ApiTradeOrderResponseDTO, ITradeOrder>()
                .MapWith(src => _tradeOrderFactory.Create(src.Status, src.StatusReason, src.OrderId, src.ErrorMessage,
                    _mapper.Map<IList<IOrderDetails>>(src.Orders), _mapper.Map<IQuote>(src.Quote), _mapper.Map<IList<IOrderAction>>(src.Actions),
                    _systemValuesRepository.GetTranslation(SystemLookupType.InstructionStatus, src.Status),
                    _systemValuesRepository.GetTranslation(SystemLookupType.InstructionStatusReason, src.StatusReason),
                    _systemValuesRepository.GetDescription(SystemLookupType.InstructionStatusReason, src.StatusReason),
                    _activeOrdersDraleliaUpdatesListenerProcessor));
        }
    }
}
