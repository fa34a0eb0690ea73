/*
 * An IMap whose Register adds no Mapster configuration; the container still supplies an IMapper
 * when it builds it.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    public class MarketTagPOMap : IMap
    {
        private readonly IMapper _mapper;

        public MarketTagPOMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        public void Register()
        {
		}
    }
}
