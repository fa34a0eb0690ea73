using FenvaRex.Mobile.Core.Config.Interfaces;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Config.BrandConfig;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Builds each brand's regional account-opening links from brand config, with device language
    /// and culture as default query parameters.
    /// </summary>
    public class BrandInfoProvider : IBrandInfoProvider
    {
        /// <summary>
        /// For example, the display name "Live" gives the title "OpenALiveAccount".
        /// </summary>
        private const string OpenAccountTitleFormat = "OpenA{0}Account";
        private const string STPProAccountTitleKey = "STPPro";
        private const string GlobalRegionNameAndIso = "Global";

        private readonly IConfigService _configService;
        private readonly Dictionary<string, string> _defaultUriParams;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IFileHelper _fileHelper;
        private readonly IWebLinksFactory _webLinksFactory;

        /// <summary>
        /// Maps a brand region to the region code for its links. Several regions share one code:
        /// BE, LU and MC give FR, GI and IE give IR, and Global falls back to GB.
        /// </summary>
        private readonly Dictionary<string, string> _brandRegionCodes =
            new Dictionary<string, string>
            {
                {"UK", "GB"},
                {"BE", "FR"},
                {"LU", "FR"},
                {"MC", "FR"},
                {"AU", "AU"},
                {"GI", "IR"},
                {"IE", "IR"},
                {"SG", "SG"},
                {"AE", "AE"},
                {"LK", "LK"},
                {"Global", "GB"},
                {"BM", "BM"}
            };

        private IList<BrandRegionalLinkSet> _brandRegionalLinkSets;

        private string _internalRegion;

        public BrandInfoProvider(IFileHelper fileHelper, IDeviceInfoService deviceInfoService, IWebLinksFactory webLinksFactory, IConfigService configService)
        {
            _fileHelper = fileHelper;
            _deviceInfoService = deviceInfoService;
            _configService = configService;

            // Read once at construction, so a culture change on the device is not picked up until
            // the provider is built again.
            _defaultUriParams = new Dictionary<string, string>
            {
                {"language", _deviceInfoService.DeviceCurrentCulture.TwoLetterISOLanguageName},
                {"region", _deviceInfoService.DeviceCurrentCulture.Name}
            };

            _webLinksFactory = webLinksFactory;
        }

        /// <summary>
        /// Adds one link per OpenAccountLinkType. The URL indexer throws if the set has no entry
        /// for a type's display name, and Add throws if the type is already in the dictionary.
        /// </summary>
        private void AddLinksToDictionary(IBrandRegionalLinkSet brandRegionalLinkSet, IDictionary<OpenAccountLinkType, IWebLink> dictionary)
        {
            // Calling ToString on these collections logs their type names, not their contents.
            Logger.Log.Debug($"Brand Info Provider Add links to dictionary - Initialize dictionary for openAccountType: {dictionary.Keys.ToString()}, web link : {brandRegionalLinkSet.URLs.ToString()} and web link params: {brandRegionalLinkSet.Parameters.ToString()}");

            var openAccountTypes = Enumeration.GetAll<OpenAccountLinkType>();
            foreach (var openAccountType in openAccountTypes)
            {
                var uriString = brandRegionalLinkSet.URLs[openAccountType.DisplayName];

                var openAccountTitle = string.Format(OpenAccountTitleFormat, openAccountType.DisplayName);

                var webLink =
                    _webLinksFactory.CreateExternalLinkWithParams(uriString,
                        brandRegionalLinkSet.Parameters, openAccountTitle);

                dictionary.Add(openAccountType, webLink);
            }
        }
    }
}
