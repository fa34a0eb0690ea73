/*
 * Declares the native subclass of the shared MarketTagIdToImageConverter, adding nothing beyond a
 * constructor that defers to it.
 */
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Domain;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Markets
{
  public class MarketTagIdToNativeImageNameConverter : MarketTagIdToImageConverter
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MarketTagIdToNativeImageNameConverter() : base()
    {
    }
  }
}
