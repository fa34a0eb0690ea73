/*
 * Maps each navigation action type to one item, as the dictionary keys allow only one item per
 * type.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Models.Common;

[Serializable]
public sealed class NavigationBarActions : Dictionary<NavigationActionItemType, NavigationActionItem>
{
    public NavigationBarActions()
    {
    }

    /// <summary>
    /// Serialization constructor that lets the base dictionary restore its contents.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private NavigationBarActions(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Returns null for a type that has no item, where the indexer would throw.
    /// </summary>
    public NavigationActionItem? GetItem(NavigationActionItemType key) =>
        TryGetValue(key, out var value) ? value : null;
}
