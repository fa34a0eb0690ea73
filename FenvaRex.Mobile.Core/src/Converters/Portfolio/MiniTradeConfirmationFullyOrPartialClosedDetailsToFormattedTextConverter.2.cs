/*
 * Formats a fully or partly closed trade for the mini trade confirmation. The overrides pick the
 * mini-confirmation label styles that the base applies, and Convert hands the base's
 * GetFormattedText the localised direction text, the direction's integer value, the quantity and
 * the price.
 */
using System.Globalization;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;

namespace FenvaRex.Mobile.Core.Converters.Portfolio;

public class MiniTradeConfirmationFullyOrPartialClosedDetailsToFormattedTextConverter : TransactionDetailsToFormattedTextConverterBase<FullyOrPartialClosedTradeInfoPO>
{
    protected override LabelStyle AtLabelStyle => LabelStyle.MiniConfirmationDetailsModalGroupAt;
    protected override LabelStyle OrderTypeLabelStyle => LabelStyle.MiniConfirmationDetailsModalGroupOrderType;
    protected override LabelStyle QuantityAndPriceLabelStyle => LabelStyle.MiniConfirmationDetailsModalGroupQuantityAndPrice;
    /// <summary>
    /// The base declares this style nullable; this converter always gives the price superscript a
    /// style.
    /// </summary>
    protected override LabelStyle? PriceSuperscriptLabelStyle => LabelStyle.MiniConfirmationDetailsModalGroupSuperscript;

    /// <summary>
    /// A null value gives null; the Direction name is used as the localisation key and its integer
    /// value is passed alongside.
    /// </summary>
    protected override FormattedText Convert(FullyOrPartialClosedTradeInfoPO value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is null)
        {
            return null;
        }

        // The lookup goes through the base's LocalizationProvider, keyed by the direction member's
        // name.
        return GetFormattedText(
            LocalizationProvider[value.Direction.ToString()],
            (int)value.Direction,
            value.Quantity,
            value.Price);
    }
}
