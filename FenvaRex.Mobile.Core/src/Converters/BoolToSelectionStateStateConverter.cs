/*
 * Maps a bound flag to a selection state: true gives Selected and false gives NotSelected, and the
 * result goes back to the base converter.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// Mapping comes wholly from the base converter.
    /// </summary>
    public class BoolToSelectionStateStateConverter : EnumToIntConverterBase<bool, SelectionState>
    {
        /// <summary>
        /// The flag alone decides the state, so targetType, parameter and culture are ignored.
        /// </summary>
        protected override SelectionState ConvertToEnum(bool value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value ? SelectionState.Selected : SelectionState.NotSelected;
    }
}
