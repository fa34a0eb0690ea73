/*
 * Binds a trade direction to its display string through the generic enum-to-string base and adds
 * nothing of its own.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Domain.Enums;
using MvvmCross.Localization;

namespace FenvaRex.Mobile.Core.Converters.TradeHistory
{
    public class DirectionToBuySellStringConverter
        : EnumToStringConverter<Direction> { }
}
