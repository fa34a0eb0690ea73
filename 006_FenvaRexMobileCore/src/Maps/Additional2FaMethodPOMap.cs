using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Mapster registration for additional two-factor method screen objects, using the injected
    /// mapper.
    /// </summary>
    public class Additional2FaMethodPOMap : IMap
    {
        readonly IMapper _mapper;

        public Additional2FaMethodPOMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        public void Register()
        {

        }
    }
}
