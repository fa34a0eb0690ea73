/*
 * Names embedded JSON resources as one shared prefix plus a suffix per file. Every suffix starts
 * with a dot, so joining it straight onto CorePrefix yields the full resource name.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Each suffix is appended to CorePrefix; for example CorePrefix + FenvaRexPE gives
    /// "FenvaRex.Mobile.Core.fenvaRexConfig.pe.json".
    /// </summary>
    public static class ConfigResourcesNames
    {
        public const string CorePrefix = "FenvaRex.Mobile.Core";
        /// <summary>
        /// The app config, the brand config and the feature flags each come in a PE file and a PPE
        /// file, while the other resources have one file each.
        /// </summary>
        public const string FenvaRexPPE = ".fenvaRexConfig.ppe.json";
        public const string FenvaRexPE = ".fenvaRexConfig.pe.json";
        public const string BrandPPE = ".brandConfig.ppe.json";
        public const string BrandPE = ".brandConfig.pe.json";
        public const string Environment = ".environment.json";
        public const string Licenses = ".licenses.json";
        public const string BrandRegionalLinks = ".brand_regional_links.json";
        public const string RegionalDisclaimers = ".regional_disclaimers.json";
        public const string BrandRegionalSlides = ".brand_regional_slides.json";
        public const string BrandCountries = ".brand_countries.json";
        public const string FeatureFlagsPPE = ".featureFlags.ppe.json";
        public const string FeatureFlagsPE = ".featureFlags.pe.json";
    }
}
