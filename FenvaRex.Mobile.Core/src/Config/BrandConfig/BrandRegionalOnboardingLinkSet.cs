/*
 * Holds one region's onboarding links for a brand, one string per account kind, all freely
 * settable. Only LanguageISO has logic.
 */
namespace FenvaRex.Mobile.Core.Config.BrandConfig;

public class BrandRegionalOnboardingLinkSet
{
    private string _languageISO;

    public string Country { get; set; }
    public string Region { get; set; }
    public string RegionISO { get; set; }
    /// <summary>
    /// The getter never yields null: an unset or null value reads as an empty string.
    /// </summary>
    public string LanguageISO { get => _languageISO ?? string.Empty; set => _languageISO = value; }
    public bool IsDefaultForCountry { get; set; }
    public string Demo { get; set; }
    public string Standard { get; set; }
    public string Commission { get; set; }
    public string DMA { get; set; }
    public string DemoMT4 { get; set; }
    public string DemoMT5 { get; set; }
    public string MT4 { get; set; }
    public string MT5 { get; set; }
    public string DemoMT4RawFX { get; set; }
    public string MT4RawFX { get; set; }
    public string DemoG2RawFX { get; set; }
    public string G2RawFX { get; set; }
    public string DemoRawSpread { get; set; }
    public string RawSpread { get; set; }
    public string MT5RawSpread { get; set; }
}
