/*
 * Holds the JSON file names for brand regional onboarding links and regional disclaimers.
 */
namespace FenvaRex.Mobile.Core.Constants;

public static class FileNamesConstants
{
    public const string BrandRegionalOnboardingLinksFileName = "brand_regional_onboarding_links.json";
    public const string RegionalDisclaimersFileName = "regional_disclaimers.json";
}
