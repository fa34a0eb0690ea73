/*
 * Describes changes to a collection as two lists of items paired with positions: those to remove
 * and those to add.
 */
using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.Common
{
    public class CollectionDiff<T>
    {
        readonly List<CollectionItemDiff<T>> _itemsToRemoveDiff;
        readonly List<CollectionItemDiff<T>> _itemsToAddDiff;

        /// <summary>
        /// Leaves both lists null.
        /// </summary>
        public CollectionDiff()
        {
        }

        public CollectionDiff(
            List<CollectionItemDiff<T>> itemsToRemoveDiff,
            List<CollectionItemDiff<T>> itemsToAddDiff)
        {
            _itemsToRemoveDiff = itemsToRemoveDiff;
            _itemsToAddDiff = itemsToAddDiff;
        }
    }

    /// <summary>
    /// A readonly struct, so each item diff is copied by value and its index and item cannot change
    /// after construction.
    /// </summary>
    public readonly struct CollectionItemDiff<T>
    {
        public CollectionItemDiff(int index, T item)
        {
            Index = index;
            Item = item;
        }

        public int Index { get; }
        public T Item { get; }
    }
}
