/*
 * Maps an OrderApplicability value to its display string. The whole mapping comes from
 * EnumToStringConverter; this class only fixes the enum type.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Converters.Base;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.OrderHistory
{
	public class OrderApplicabilityToStringConverter : EnumToStringConverter<OrderApplicability>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderApplicabilityToStringConverter()
        {
        }
    }
}
