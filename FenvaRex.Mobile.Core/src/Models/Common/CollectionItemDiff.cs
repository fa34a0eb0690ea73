/*
 * Pairs an item with its index in one collection change entry.
 */
namespace FenvaRex.Mobile.Core.Models.Common;

public readonly struct CollectionItemDiff<T>(int index, T item)
{
    public int Index { get; } = index;
    public T Item { get; } = item;
}
