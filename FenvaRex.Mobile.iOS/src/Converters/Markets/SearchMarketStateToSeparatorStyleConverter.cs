/*
 * Declares the SearchMarketState version of the separator style converter. It overrides only the
 * None and SingleLine arrays and leaves SingleLineEtched and DoubleLineEtched to the base class.
 * The static using lets that enum's members be named bare.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.iOS.Converters.Base;
using System.Runtime.CompilerServices;
using static FenvaRex.Mobile.Core.Enums.SearchMarketState;

namespace FenvaRex.Mobile.iOS.Converters.Markets
{
  public class SearchMarketStateToSeparatorStyleConverter : EnumToSeparatorStyleConverter<SearchMarketState>
  {
    protected override SearchMarketState[] None
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    protected override SearchMarketState[] SingleLine
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SearchMarketStateToSeparatorStyleConverter() : base()
    {
    }
  }
}
