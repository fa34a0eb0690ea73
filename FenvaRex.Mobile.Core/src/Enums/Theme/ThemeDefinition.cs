/*
 * Binds the generic theme definition to the Theme type.
 */
namespace FenvaRex.Mobile.Core.Enums.Theme
{
    public class ThemeDefinition : ThemeDefinitionBase<Theme>
    {
    }
}
