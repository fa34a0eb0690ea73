/*
 * Checks whether any given key reads as true from the plugin and stops at the first true; no keys
 * gives false.
 */
using FenvaRex.Domain.Interfaces.Plugins;

namespace FenvaRex.Domain.Extensions;

public static class InterestingItemsPluginExtensions
{
    public static bool IsOneOfKeysTrue(this IInterestingItemsPlugin interestingItemsPlugin, params string[] keys)
    {
        return keys.Any(interestingItemsPlugin.GetItemAsBool);
    }
}
