using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    /// <summary>
    /// Combines the mapper with the smart signal factory.
    /// </summary>
    public class SmartSignalsMap : IMap
    {
        readonly ISmartSignalFactory _smartSignalFactory;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsMap(IMapper mapper, ISmartSignalFactory smartSignalFactory)
        {
            _mapper = mapper;
            _smartSignalFactory = smartSignalFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
