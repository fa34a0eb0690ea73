/*
 * Enumerates feature flags by name; it has one member, UseNewObserversLogicForDralelia.
 */
namespace FenvaRex.Mobile.Core.Enums
{
    public enum FeatureFlagsKeys
    {
        UseNewObserversLogicForDralelia
    }
}
