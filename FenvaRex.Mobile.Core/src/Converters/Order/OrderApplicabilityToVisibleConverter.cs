/*
 * Returns true only for GoodTillDate; the invisible converter gives the opposite result for every
 * value.
 */
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Order
{
    public class OrderApplicabilityToVisibleConverter : MvxValueConverter<OrderApplicability, bool>
    {
        protected override bool Convert(OrderApplicability value) => value == OrderApplicability.GoodTillDate;
    }
}
