using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    /// <summary>
    /// Turns a formatted decimal into styled text.
    /// </summary>
    public class PriceFormattedDecimalToFormattedTextConverter
        : MvxValueConverter<IFormattedDecimal, FormattedText>
    {
    }
}
