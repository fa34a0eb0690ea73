/*
 * Describes a collection change as lists of removed and added entries, each with its index. The
 * getters project indices or items into new arrays, and they return null, not empty arrays, when a
 * list is null or the parameterless constructor was used.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenvaRex.Mobile.Core.Models.Common;

public class CollectionDiff<T>
{
    private readonly List<CollectionItemDiff<T>>? _itemsToRemoveDiff;
    private readonly List<CollectionItemDiff<T>>? _itemsToAddDiff;

    public CollectionDiff()
    {
    }

    public CollectionDiff(List<CollectionItemDiff<T>>? itemsToRemoveDiff,
        List<CollectionItemDiff<T>>? itemsToAddDiff)
    {
        _itemsToRemoveDiff = itemsToRemoveDiff;
        _itemsToAddDiff = itemsToAddDiff;
    }

    public int[]? GetIndicesToRemove() => _itemsToRemoveDiff?.Select(s=>s.Index).ToArray();
    public int[]? GetIndicesToAdd() => _itemsToAddDiff?.Select(s=>s.Index).ToArray();
    
    /// <summary>
    /// Items line up position by position with GetIndicesToAdd, because both project the same list
    /// in order.
    /// </summary>
    public T[]? GetItemsToAdd() => _itemsToAddDiff?.Select(s=>s.Item).ToArray();
}
