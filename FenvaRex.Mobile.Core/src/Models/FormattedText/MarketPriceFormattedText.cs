namespace FenvaRex.Mobile.Core.Models.FormattedText;

/// <summary>
/// A market's price label.
/// </summary>
public class MarketPriceFormattedText : FormattedText
{
}
