/*
 * Gives smart signals a price-change type carrying PriceChangeBase's fields unchanged.
 */
using FenvaRex.Domain.ChangesNotifications.Base;

namespace FenvaRex.Domain.ChangesNotifications
{
  public class SmartSignalPriceChange : PriceChangeBase
  {
    public SmartSignalPriceChange()
    {
    }
  }
}
