/*
 * Declares an MvvmCross converter typed from the domain OrderStatus enum to
 * UIFontDescriptorSymbolicTraits, the UIKit flags for font traits such as bold or italic.
 */
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Shared.Abstractions.Enums;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;
using static FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Mobile.iOS.Converters
{
  public class OrderStatusToUIFontDescriptorSymbolicTraitsConverter : MvxValueConverter<OrderStatus, UIFontDescriptorSymbolicTraits>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrderStatusToUIFontDescriptorSymbolicTraitsConverter() : base()
    {
    }
  }
}
