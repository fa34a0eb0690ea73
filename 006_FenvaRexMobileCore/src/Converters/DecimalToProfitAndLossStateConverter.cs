using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// State mapping comes from the base converter.
    /// </summary>
    public class DecimalToProfitAndLossStateConverter : EnumToIntConverterBase<decimal, ProfitAndLossState> { }
}
