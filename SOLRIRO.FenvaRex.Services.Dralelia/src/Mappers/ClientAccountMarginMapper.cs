/*
 * Ties the generic mapper base to ClientAccountMarginDTO. A new ClientAccountMarginMap is built
 * when the caller gives no map, so the default wiring needs no arguments.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class ClientAccountMarginMapper : MapperBase<ClientAccountMarginDTO>
    {
        public ClientAccountMarginMapper(IMap<ClientAccountMarginDTO> clientAccountMarginMap = null) : base(clientAccountMarginMap ?? new ClientAccountMarginMap())
        {
        }
    }
}
