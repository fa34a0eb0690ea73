using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ActiveOrdersMap : IMap
    {
        /// <summary>
        /// Held for building active order models during mapping.
        /// </summary>
        private readonly IActiveOrdersFactory _activeOrdersFactory;
        private readonly IMapper _mapper;
        [SourceTrace]
        public ActiveOrdersMap(IActiveOrdersFactory activeOrdersFactory, IMapper mapper)
        {
            _activeOrdersFactory = activeOrdersFactory;
            _mapper = mapper;
        }
        [SourceTrace]
        public void Register()
        {
        }
    }
}
