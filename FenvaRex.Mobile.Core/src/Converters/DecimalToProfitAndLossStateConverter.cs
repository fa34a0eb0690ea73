/*
 * Classifies a decimal amount as profit, loss or neutral, judged only by its sign, and hands the
 * result to the base converter.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// State mapping comes from the base converter.
    /// </summary>
    public class DecimalToProfitAndLossStateConverter : EnumToIntConverterBase<decimal, ProfitAndLossState>
    {
        /// <summary>
        /// Only exact zero is Neutral: 0.01 gives Profit and -0.01 gives Loss.
        /// </summary>
        protected override ProfitAndLossState ConvertToEnum(decimal value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value > 0 ? ProfitAndLossState.Profit : value < 0 ? ProfitAndLossState.Loss : ProfitAndLossState.Neutral;
    }
}
