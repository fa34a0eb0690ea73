/*
 * Turns an order's level, given as a formatted decimal, into formatted text.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Factories.Other.Interfaces
{
    public interface IOrderDetailsFormattedTextFactory
    {
        FormattedText GetFormattedText(IFormattedDecimal orderLevel);
    }
}
