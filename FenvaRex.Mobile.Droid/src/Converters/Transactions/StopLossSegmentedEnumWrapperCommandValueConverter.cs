/*
 * Fixes the command wrapper's enum type to StopLossType, so the binding parameter is parsed into a
 * StopLossType for the wrapped command.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Droid.Converters.Base;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class StopLossSegmentedEnumWrapperCommandValueConverter :
        EnumParameterCommandConverterWrapper<StopLossType>
    {
        public StopLossSegmentedEnumWrapperCommandValueConverter()
        {
        }
    }
}
