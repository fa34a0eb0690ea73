/*
 * Converter from a SelectionMode to a bool, with no members of its own.
 */
using FenvaRex.Mobile.Core.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class SelectionModeToVisibleConverter : MvxValueConverter<SelectionMode, bool>
    {
    }
}
