/*
 * Binds the generic theme definition to the UpDownTheme type.
 */
namespace FenvaRex.Mobile.Core.Enums.Theme
{
    public class UpDownThemeDefinition : ThemeDefinitionBase<UpDownTheme>
    {
    }
}
