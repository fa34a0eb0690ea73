/*
 * Trigger level calculation kind; only Knockout (5) is defined besides Unknown.
 */
namespace FenvaRex.Domain.Enums
{
    public enum TriggerLevelCalculationType
    {
        Unknown = 0,
        Knockout = 5
    }
}
