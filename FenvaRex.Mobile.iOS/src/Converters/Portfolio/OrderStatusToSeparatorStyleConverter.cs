/*
 * Declares the OrdersStatus version of the separator style converter, overriding only the
 * SingleLine array and leaving the other three to the base class.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.iOS.Converters.Base;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Portfolio
{
  public class OrderStatusToSeparatorStyleConverter : EnumToSeparatorStyleConverter<OrdersStatus>
  {
    protected override OrdersStatus[] SingleLine
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrderStatusToSeparatorStyleConverter() : base()
    {
    }
  }
}
