using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Keeps the decimal factory with the mapper, for the formatted numbers in trade history
    /// mappings.
    /// </summary>
    public class TradeHistoryMap : IMap
    {
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeHistoryMap(IMapper mapper, IFormattedDecimalFactory formattedDecimalFactory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
