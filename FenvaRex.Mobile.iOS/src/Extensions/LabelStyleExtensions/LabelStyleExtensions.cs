/*
 * Applies one label style to any number of CiLabel instances by setting each one's LabelStyle in
 * turn. An empty argument list does nothing.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.iOS.UILibrary;

namespace FenvaRex.Mobile.iOS.Extensions.LabelStyleExtensions
{
    public static class LabelStyleExtensions
    {
        public static void AssignTo(this LabelStyle labelStyle, params CiLabel[] labels)
        {
            foreach (var item in labels)
                item.LabelStyle = labelStyle;
        }
    }
}
