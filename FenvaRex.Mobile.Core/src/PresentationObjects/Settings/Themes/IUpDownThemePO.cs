/*
 * Describes an up/down colour scheme under a parent Theme, exposing the UpDownTheme value and its
 * up and down colours as System.Drawing.Color.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using System.Drawing;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes
{
    public interface IUpDownThemePO : IThemePOBase
    {
        Theme ParentTheme { get; }

        UpDownTheme UpDownTheme { get; }

        Color UpColor { get; }

        Color DownColor { get; }
    }
}
