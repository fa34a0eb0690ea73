/*
 * Immutable value-equal record pairing separate Android and iOS upgrade link strings.
 */
namespace FenvaRex.Domain.Models
{
    public record UpgradeUrl(string Android, string iOS);
}
