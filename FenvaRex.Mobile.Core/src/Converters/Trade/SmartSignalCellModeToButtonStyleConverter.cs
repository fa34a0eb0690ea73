/*
 * Maps each smart signal cell mode to the button style that draws it, one style per named mode.
 */
using FenvaRex.Mobile.Core.Enums.SmartSignals;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class SmartSignalCellModeToButtonStyleConverter : MvxValueConverter<SmartSignalCellMode, ButtonStyle>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalCellModeToButtonStyleConverter()
        {
        }

        /// <summary>
        /// A pure switch with no injected services, so the same mode always yields the same style.
        /// </summary>
        protected override ButtonStyle Convert(SmartSignalCellMode value)
        {
            switch (value)
            {
                case SmartSignalCellMode.Default:
                    return ButtonStyle.SmartSignalCellButtonDefault;
                case SmartSignalCellMode.Picked:
                    return ButtonStyle.SmartSignalCellButtonPicked;
                case SmartSignalCellMode.Submited:
                    return ButtonStyle.SmartSignalCellButtonSubmitted;
                case SmartSignalCellMode.Disabled:
                    return ButtonStyle.SmartSignalCellButtonDisabled;
                // Any mode outside the four listed falls back to ButtonStyle.None.
                default:
                    return ButtonStyle.None;
            }
        }
    }
}
