/*
 * Registers a Mapster rule that builds a conversion rate from the streamed conversion rate DTO by
 * copying its rate, forex market id and last update time.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ConversionRateMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
            TypeAdapterConfig<ConversionRateDTO, ConversionRate>
                .NewConfig()
                .Map(dest => dest.Rate, src => src.Rate)
                .Map(dest => dest.ForexMarketId, src => src.ForexMarketId)
                .Map(dest => dest.LastUpdateTime, src => src.LastUpdateTime);
        }
    }
}
