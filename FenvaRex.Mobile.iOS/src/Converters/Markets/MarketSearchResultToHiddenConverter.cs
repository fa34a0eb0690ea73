/*
 * Declares an MvvmCross converter typed from the MarketSearchResult enum to bool, holding no
 * state.
 */
using FenvaRex.Mobile.Core.Enums.Markets;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Markets
{
  public class MarketSearchResultToHiddenConverter : MvxValueConverter<MarketSearchResult, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MarketSearchResultToHiddenConverter() : base()
    {
    }
  }
}
