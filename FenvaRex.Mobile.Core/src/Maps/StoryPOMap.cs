/*
 * Configures Mapster between story models and StoryPO. CountryList, AssetClasses and Markets are
 * copied across, and the headline and content are split into argument lists by LegacyStringFormat.
 * The reverse map, the edit request and the update response take the PO's members, and the latter
 * two remove ThousandSeparatorToReplace from their text.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FluentValidation;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class StoryPOMap : IMap
    {
        public void Register()
        {
            TypeAdapterConfig<StoryModel, StoryPO>
                .NewConfig()
                .Map(destination => destination.CountryList, source => source.CountryList)
                .Map(destination => destination.AssetClasses, source => source.AssetClasses)
                .Map(destination => destination.Markets, source => source.Markets)
                .AfterMapping((source, destination) =>
                {
                    // Runs after the member copy, so the arguments always come from the source's
                    // current Headline and Content.
                    destination.HeadlineArguments = LegacyStringFormat.SplittingSecretArgument(source.Headline);
                    destination.ContentArguments = LegacyStringFormat.SplittingSecretArgument(source.Content);
                });
            TypeAdapterConfig<StoryPO, StoryModel>
                .NewConfig()
                .Map(destination => destination, source => source);

            // Replace removes every occurrence of the separator from the headline and needs a
            // non-null Headline.
            TypeAdapterConfig<StoryPO, EditStoryRequest>
                          .NewConfig()
                          .Map(destination => destination, source => source)
                          .AfterMapping((source, destination) =>
                              destination.Headline = source.Headline.Replace(LegacyStringFormat.ThousandSeparatorToReplace, ""));

            // Both Headline and Content are cleaned here, each of which must be non-null.
            TypeAdapterConfig<StoryPO, UpdateStoryApiResponse>
                .NewConfig()
                .Map(destination => destination, source => source)
                .AfterMapping((source, destination) =>
                {
                    destination.Headline = source.Headline.Replace(LegacyStringFormat.ThousandSeparatorToReplace, "");
                    destination.Content = source.Content.Replace(LegacyStringFormat.ThousandSeparatorToReplace, "");
                });
        }
    }
}
