using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Also holds the active orders listener processor, so order mappings can reach the stream
    /// processing.
    /// </summary>
    public class TradeOrderMap : IMap
    {
        readonly ISystemValuesRepository _systemValuesRepository;
        readonly ITradeOrderFactory _tradeOrderFactory;
        readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        readonly IMapper _mapper;

        /// <summary>
        /// All four dependencies are read-only fields, so they are fixed once the map is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderMap(IMapper mapper, ISystemValuesRepository systemValuesRepository,
            ITradeOrderFactory tradeOrderFactory,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
