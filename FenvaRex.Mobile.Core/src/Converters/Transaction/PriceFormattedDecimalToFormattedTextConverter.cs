using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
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
        /// <summary>
        /// A price shows its leading digits and its fractional pips as a superscript run; any other
        /// value gives null.
        /// </summary>
        protected override FormattedText Convert(IFormattedDecimal value) => value.GetFormattedTextWithSuperscript(LabelStyle.Default);
    }
}
