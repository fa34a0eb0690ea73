/*
 * Localizes an AccountType by member name through the lookup inherited from EnumToStringConverter.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Converters.Base;

namespace FenvaRex.Mobile.Core.Converters.OrderHistory
{
    public class OrderUnderlyingAccountToStringConverter : EnumToStringConverter<AccountType>
    {
    }
}
