/*
 * Localizes an OrderType through EnumToStringConverter, using the member name as the key.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Converters.Base;

namespace FenvaRex.Mobile.Core.Converters.OrderHistory
{
    public class OrderTypeToStringConverter : EnumToStringConverter<OrderType>
    {
    }
}
