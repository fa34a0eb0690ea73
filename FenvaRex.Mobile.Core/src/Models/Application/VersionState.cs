/*
 * Possible outcomes of an app version check, from a failed check to a required upgrade.
 */
namespace FenvaRex.Mobile.Core.Models.Application
{
    public enum VersionState
    {
        CheckFailed,
        Valid,
        SoftUpgradeAvailable,
        HardUpgradeRequired
    }
}
