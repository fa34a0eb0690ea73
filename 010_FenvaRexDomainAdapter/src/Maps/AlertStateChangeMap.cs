using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AlertStateChangeMap : IMap
    {
        /// <summary>
        /// Held for nested mappings of alert state changes.
        /// </summary>
        private readonly IMapper _mapper;
        [SourceTrace]
        public AlertStateChangeMap(IMapper mapper)
        {
            _mapper = mapper;
        }
        [SourceTrace]
        public void Register()
        {
        }
    }
}
