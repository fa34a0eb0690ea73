/*
 * Chooses item layouts for the UI library colour screen: headers and colour palette entries each
 * map to their own layout.
 */
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.UILibrary;

public class UILibraryColorTemplateSelector : TemplateSelectorBase
{
    /// <summary>
    /// Expression body, so every read builds a new dictionary.
    /// </summary>
    protected override Dictionary<Type, int> TypeMapping => new()
    {
        {typeof(HeaderPO), Resource.Layout.headerItem},
        {typeof(ColourPalettePO), Resource.Layout.colorItem},
    };
}
