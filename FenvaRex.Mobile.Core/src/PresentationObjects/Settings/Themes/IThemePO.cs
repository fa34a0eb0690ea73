/*
 * Pairs a Theme value with an image path, extending the shared IThemePOBase contract.
 */
using FenvaRex.Mobile.Core.Enums.Theme;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes
{
    public interface IThemePO : IThemePOBase
    {
        Theme Theme { get; }

        string ImagePath { get; }
    }
}
