using System;

using FenvaRex.Mobile.Core.Converters.TradeHistory;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Variant of the buy/sell converter that upper-cases only the first letter.
    /// </summary>
    public class DirectionToBuySellFirstUppercaseStringConverter : DirectionToBuySellStringConverter
    {
    }
}
