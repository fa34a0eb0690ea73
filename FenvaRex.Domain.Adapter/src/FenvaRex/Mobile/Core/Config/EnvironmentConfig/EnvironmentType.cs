/*
 * Lists the environments the configuration can select; None is the zero value and so the default.
 */
namespace FenvaRex.Mobile.Core.Config.EnvironmentConfig
{
    public enum EnvironmentType
    {
        None,
        Development,
        PE,
        PPE
    }
}
