/*
 * Immutable value-equal record carrying version strings, popup text and per-platform upgrade
 * links.
 */
namespace FenvaRex.Domain.Models
{
    public record AppUpdateInfo(string LatestVersion, string MinimumRequiredVersion, string TargetedVersion, string PopupText, UpgradeUrl UpgradeUrl);
}
