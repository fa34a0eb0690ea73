/*
 * Declares a MvvmCross converter from a bool to a LabelStyle, adding no members of its own.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.App
{
    public class OptionItemBoldValueToLabelStyle : MvxValueConverter<bool, LabelStyle>
    {
    }
}
