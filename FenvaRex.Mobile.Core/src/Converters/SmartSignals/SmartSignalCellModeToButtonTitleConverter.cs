/*
 * Maps a SmartSignalCellMode to a button title. All conversion comes from EnumToStringConverter;
 * the class only fixes the enum type.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.SmartSignals;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.SmartSignals
{
    public class SmartSignalCellModeToButtonTitleConverter :
        EnumToStringConverter<SmartSignalCellMode>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalCellModeToButtonTitleConverter()
        {
        }
    }
}
