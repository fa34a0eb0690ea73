using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    public class OrderV2ChangeToStopLimitOrderHistoryMap : IMap
    {
        readonly IStopLimitOrderFactory _stopLimitOrderFactory;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;

        /// <summary>
        /// The mapper comes last in this constructor, unlike most other maps, so match arguments by
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderV2ChangeToStopLimitOrderHistoryMap(IStopLimitOrderFactory stopLimitOrderFactory,
            IFormattedDecimalFactory formattedDecimalFactory, IMapper mapper)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
