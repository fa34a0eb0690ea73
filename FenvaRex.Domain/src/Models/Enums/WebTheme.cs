/*
 * Theme choice; Default is 2, not 0, so an unset value is Light.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum WebTheme
    {
        Light = 0,
        Dark = 1,
        Default = 2
    }
}
