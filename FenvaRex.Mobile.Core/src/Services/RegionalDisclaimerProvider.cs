/*
 * Finds the disclaimer text for a region and language in a JSON configuration resource, falling
 * back to English for that region. The resource is read through the file helper on every call.
 */
using SOLRIRO.Analytics.NLogConfigurations;
using FenvaRex.Mobile.Core.Config.WelcomeScreenConfig;
using FenvaRex.Mobile.Core.Constants;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using SOLRIRO.FenvaRex.Common;
using Humanizer;

using Xamarin.Essentials;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    public class RegionalDisclaimerProvider : IRegionalDisclaimerProvider
    {
        private const string DefaultLanguage = "en";
        private readonly IFileHelper _fileHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegionalDisclaimerProvider(IFileHelper fileHelper)
        {
            _fileHelper = fileHelper;
        }

        /// <summary>
        /// The region's disclaimer in the language, else in the default language; null when the
        /// region has none.
        /// </summary>
        public string GetRegionalDisclaimer(string innerRegion, string innerLanguage)
        {
            // Deserialized anew on each call; nothing is cached between calls.
            var disclaimers = _fileHelper.DeserializeJsonFile<List<RegionalDisclaimers>>(
                ConfigResourcesNames.RegionalDisclaimers, ConfigResourcesNames.CorePrefix);

            // Region and language are compared case-sensitively. For example, a region with only
            // an "en" entry asked for "fr" gets the English text, and a region with neither entry
            // gets null.
            return (disclaimers.FirstOrDefault(x => x.Region == innerRegion && x.Language == innerLanguage)
                    ?? disclaimers.FirstOrDefault(x => x.Region == innerRegion && x.Language == DefaultLanguage))
                ?.Disclaimer;
        }
    }
}
