/*
 * Registers, in Mapster's global configuration, how news DTOs become domain objects: a story
 * response becomes a Story with plain and HTML content, and a headline becomes a Headline.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.News.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.News.DTO;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class StoryMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // Each map creates a new Story, so mapping the same DTO twice yields two separate
            // objects.
            TypeAdapterConfig<StoryResponseDTO, IStory>.NewConfig()
                .MapWith(src => new Story { Content = src.Story, ContentInHtml = src.StoryInHtml });
            // The headlines that lead to the stories.
            TypeAdapterConfig<HeadlineDTO, IHeadline>.NewConfig()
                .MapWith(src => new Headline { StoryId = src.StoryId, Title = src.Headline, PublishDate = src.PublishDate });
        }
    }
}
