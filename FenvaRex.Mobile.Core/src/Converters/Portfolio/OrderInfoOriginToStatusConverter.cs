/*
 * Maps an OrderInfoOrigin value to a status string. All mapping logic sits in
 * EnumToStringConverter; the class only fixes the enum type.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.Portfolio;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	public class OrderInfoOriginToStatusConverter : EnumToStringConverter<OrderInfoOrigin>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderInfoOriginToStatusConverter()
        {
        }
    }
}
