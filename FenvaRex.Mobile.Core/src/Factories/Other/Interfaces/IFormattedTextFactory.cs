/*
 * Turns a formatted decimal, together with how its value moved, into formatted text.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Factories.Other.Interfaces
{
    public interface IFormattedTextFactory
    {
        FormattedText GetFormattedText(IFormattedDecimal value, ValueMoved valueMoved);
    }
}
