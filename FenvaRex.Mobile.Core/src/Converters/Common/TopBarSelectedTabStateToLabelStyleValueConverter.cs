/*
 * Converter from a bool to a LabelStyle, with no members of its own.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class TopBarSelectedTabStateToLabelStyleValueConverter : MvxValueConverter<bool, LabelStyle>
    {
    }
}
