/*
 * Capitalizes the first letter of the text from the base buy/sell converter and leaves the rest
 * unchanged.
 */
using FenvaRex.Domain.Enums;
using System;

using FenvaRex.Mobile.Core.Converters.TradeHistory;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class DirectionToBuySellFirstUppercaseStringConverter : DirectionToBuySellStringConverter
    {
        protected override string Convert(Direction value)
        {
            var text = base.Convert(value);

            // Empty text is returned as is, because text[0] would throw on it; "buy" becomes
            // "Buy".
            return text.Length == 0 ? text : char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
