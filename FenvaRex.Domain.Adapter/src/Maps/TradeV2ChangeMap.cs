/*
 * Holds an injected mapper for a map whose Register call leaves that mapper's configuration
 * unchanged.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class TradeV2ChangeMap : IMap
    {
        /// <summary>
        /// Stored from the constructor; Register reads nothing from it.
        /// </summary>
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeV2ChangeMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
