/*
 * Ties the generic mapper base to QuoteDTO. A new QuoteMap is supplied when the map argument is
 * null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class QuoteMapper : MapperBase<QuoteDTO>
    {
        public QuoteMapper(IMap<QuoteDTO> quoteMap = null) : base(quoteMap ?? new QuoteMap())
        {
        }
    }
}
