using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class SmartSignalsMapper : MapperBase<SignalStateTransitionDraleliaDTO>
    {
        /// <summary>
        /// A null map falls back to the default SmartSignalsMap, which produces
        /// SignalStateTransitionDraleliaDTO records from signal updates.
        /// </summary>
        public SmartSignalsMapper(IMap<SignalStateTransitionDraleliaDTO> smartSignalsMap = null) : base(smartSignalsMap ?? new SmartSignalsMap())
        {
        }
    }
}
