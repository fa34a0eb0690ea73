/*
 * Registers Mapster rules that turn both AML message response shapes, the plain one and the alerts
 * one, into the same domain AML message, taking its body text from Body.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AmlMessageMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
            TypeAdapterConfig<AmlMessageResponseDTO, AmlMessage>
                .NewConfig()
                .Map(dest => dest.Region, src => src.Region)
                .Map(dest => dest.Title, src => src.Title)
                .Map(dest => dest.BodyText, src => src.Body);

            // The alerts variant maps field for field exactly as the plain one does.
            TypeAdapterConfig<AlertsAmlMessageResponseDTO, AmlMessage>
                .NewConfig()
                .Map(dest => dest.Region, src => src.Region)
                .Map(dest => dest.Title, src => src.Title)
                .Map(dest => dest.BodyText, src => src.Body);
        }
    }
}
