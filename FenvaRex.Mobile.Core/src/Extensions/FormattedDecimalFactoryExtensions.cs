using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Themes.ColorDefinitions;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// A value the selector shows in place of a price, in the colour it is painted in.
    /// </summary>
    public static class FormattedDecimalFactoryExtensions
    {
        extension(IFormattedDecimalFactory formattedDecimalFactory)
        {
            /// <summary>
            /// The value as the factory formats it (no text when there is none), in the given colour.
            /// </summary>
            public MarketPriceText Create(decimal? value, NullableColor firstColor)
            {
                var formatted = value.HasValue ? formattedDecimalFactory.Create(value, null) : null;
                return new MarketPriceText { Value = formatted?.Value ?? 0, FormattedValue = formatted?.FormattedValue, FirstColor = firstColor };
            }
        }
    }
}
