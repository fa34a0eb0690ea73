/*
 * Maps a PortfolioItemStatus to the text shown when there are no orders. The conversion itself is
 * EnumToStringConverter's; only the enum type is fixed here.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	public class PortfolioItemStatusToNoOrdersStringConverter : EnumToStringConverter<PortfolioItemStatus>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PortfolioItemStatusToNoOrdersStringConverter()
        {
        }
    }
}
