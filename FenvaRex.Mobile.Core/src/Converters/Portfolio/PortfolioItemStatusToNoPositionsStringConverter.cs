/*
 * Maps a PortfolioItemStatus to the text shown when there are no positions. The conversion is
 * inherited from EnumToStringConverter; only the enum type is fixed here.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	public class PortfolioItemStatusToNoPositionsStringConverter : EnumToStringConverter<PortfolioItemStatus>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PortfolioItemStatusToNoPositionsStringConverter()
        {
        }
    }
}
