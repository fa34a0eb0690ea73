/*
 * Works out the app's brand region from the current culture's country, using regional link sets
 * read from an embedded JSON resource. The country and link-set lists are read on first use and
 * cached, and the internal region is fixed on first call, so later culture changes do not alter
 * it. The region code, the country list and the open-account links are all derived from that
 * region. Open-account links are found by reflection: each OpenAccountLinkType value is matched to
 * a string property of the same name on the link set.
 */
using FenvaRex.Mobile.Core.Config.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Config.BrandConfig;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public class BrandInfoProvider : IBrandInfoProvider
    {
        /// <summary>
        /// The enum value's name is substituted into {0} to form each link's title.
        /// </summary>
        private const string OpenAccountTitleFormat = "OpenA{0}Account";
        private const string STPProAccountTitleKey = "STPPro";
        private const string GlobalRegionNameAndIso = "Global";

        private readonly IConfigService _configService;
        /// <summary>
        /// Filled from the culture at construction time, so it keeps that culture's language and
        /// name.
        /// </summary>
        private readonly Dictionary<string, string> _defaultUriParams;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IFileHelper _fileHelper;
        private readonly IWebLinksFactory _webLinksFactory;

        /// <summary>
        /// Maps an internal region to a brand region code, and several regions share a code. The
        /// "Global" entry also serves as the fallback for regions that are not listed.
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

        /// <summary>
        /// Lazily read from the BrandRegionalLinks resource on the first GetRegionalLinkSet call
        /// and reused afterwards.
        /// </summary>
        private IList<BrandRegionalLinkSet> _brandRegionalLinkSets;

        /// <summary>
        /// Cache for GetInternalRegion, set on its first call.
        /// </summary>
        private string _internalRegion;

        /// <summary>
        /// Lazily read from the BrandCountries resource and then filtered on each call.
        /// </summary>
        private IList<CountryInfo> _brandCountries;

        public BrandInfoProvider(IFileHelper fileHelper, IDeviceInfoService deviceInfoService, IWebLinksFactory webLinksFactory, IConfigService configService)
        {
            _fileHelper = fileHelper;
            _deviceInfoService = deviceInfoService;
            _configService = configService;

            _defaultUriParams = new Dictionary<string, string>
            {
                {"language", CultureInfo.CurrentCulture.TwoLetterISOLanguageName},
                {"region", CultureInfo.CurrentCulture.Name}
            };

            _webLinksFactory = webLinksFactory;
        }

        public IReadOnlyDictionary<OpenAccountLinkType, IWebLink> GetOpenAccountLinks()
        {
            var dictionary = new Dictionary<OpenAccountLinkType, IWebLink>();
            var linkSet = GetRegionalLinkSet();
            // With no matching set and no Global set, the caller gets an empty dictionary.
            if (linkSet != null) AddLinksToDictionary(linkSet, dictionary);
            return dictionary;
        }

        /// <summary>
        /// The region of the device country's default link set, else Global.
        /// </summary>
        public string GetInternalRegion(bool shouldIncludeArtificialPPERegion = false) =>
            _internalRegion ??= GetRegionalLinkSet()?.Region ?? GlobalRegionNameAndIso;

        /// <summary>
        /// Returns null when the config has no entry for the key.
        /// </summary>
        public string GetForgottenUsernameLink() =>
            _configService.Current.TryGetValue(FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.ForgottenUsernameLink, out var link) ? link : null;

        /// <summary>
        /// Example: region "LU" gives "FR", and a region missing from the table gives the Global
        /// entry's "GB".
        /// </summary>
        public string GetBrandRegionCode() =>
            _brandRegionCodes.TryGetValue(GetInternalRegion(), out var code) ? code : _brandRegionCodes[GlobalRegionNameAndIso];

        public IEnumerable<ICountryInfo> GetCountriesInfoForCurrentRegion()
        {
            _brandCountries ??= _fileHelper.DeserializeJsonFile<List<CountryInfo>>(ConfigResourcesNames.BrandCountries, ConfigResourcesNames.CorePrefix);
            var region = GetInternalRegion();
            // Regions are compared by exact, case-sensitive string equality; ToList returns a new
            // snapshot on each call.
            return _brandCountries.Where(country => country.Region == region).ToList();
        }

        private BrandRegionalLinkSet GetRegionalLinkSet()
        {
            _brandRegionalLinkSets ??= _fileHelper.DeserializeJsonFile<List<BrandRegionalLinkSet>>(ConfigResourcesNames.BrandRegionalLinks, ConfigResourcesNames.CorePrefix);
            // Takes the text after the last hyphen of the culture name: "en-GB" gives "GB", and a
            // name without a hyphen is used whole.
            var country = CultureInfo.CurrentCulture.Name.Split('-').Last();
            // Picks the first set in file order that is marked default for the country, else the
            // first Global set, else null.
            return _brandRegionalLinkSets.FirstOrDefault(x => x.Country == country && x.IsDefaultForCountry)
                   ?? _brandRegionalLinkSets.FirstOrDefault(x => x.Region == GlobalRegionNameAndIso);
        }

        /// <summary>
        /// Adds one link per OpenAccountLinkType the set has a URL for (the property of the type's
        /// name); Add throws if the type is already in the dictionary.
        /// </summary>
        private void AddLinksToDictionary(BrandRegionalLinkSet brandRegionalLinkSet, IDictionary<OpenAccountLinkType, IWebLink> dictionary)
        {
            // Calling ToString on the keys logs their type name, not their contents.
            NLog.LogManager.GetCurrentClassLogger().Debug($"Brand Info Provider Add links to dictionary - Initialize dictionary for openAccountType: {dictionary.Keys.ToString()} and region: {brandRegionalLinkSet.Region}");

            var openAccountTypes = Enum.GetValues<OpenAccountLinkType>();
            foreach (var openAccountType in openAccountTypes)
            {
                // A missing property or a non-string value gives null and is skipped, as is an
                // empty URL.
                var uriString = typeof(BrandRegionalLinkSet).GetProperty(openAccountType.ToString())?.GetValue(brandRegionalLinkSet) as string;
                if (string.IsNullOrEmpty(uriString)) continue;

                var openAccountTitle = string.Format(OpenAccountTitleFormat, openAccountType);

                var webLink =
                    _webLinksFactory.CreateSimpleLink(openAccountTitle, uriString);

                // The caller passes a fresh dictionary, so each enum value is added to it only
                // once.
                dictionary.Add(openAccountType, webLink);
            }
        }
    }
}
