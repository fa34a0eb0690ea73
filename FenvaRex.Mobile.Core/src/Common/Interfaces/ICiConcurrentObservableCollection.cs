using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    /// <summary>
    /// Collection contract that raises change notifications for each change it makes.
    /// </summary>
    public interface ICiConcurrentObservableCollection<T> : INotifyCollectionChanged, IEnumerable<T>
    {
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        void Add(T item);

        /// <summary>
        /// Adds multiple items to this collection in a batch.
        /// </summary>
        void AddRange(IEnumerable<T> items);

        /// <summary>
        /// Replaces the items in this collection with new items.
        /// </summary>
        void ReplaceWith(IEnumerable<T> items);
        /// <summary>
        /// The array overload pairs indices[i] with items[i], so both arrays are expected to have
        /// the same length.
        /// </summary>
        void Insert(int index, T item);
        void Insert(int[] indices, T[] items);

        /// <summary>
        /// Remove all items in this collection.
        /// </summary>
        void Clear();
        void Remove(T item);
        /// <summary>
        /// Runs several changes through the given action as one batch.
        /// </summary>
        void BatchUpdates(Action<ICiConcurrentObservableCollection<T>> action);
        void InsertRange(int index, IEnumerable<T> items);
        /// <summary>
        /// The items are removed starting at index and are expected to be contiguous there.
        /// </summary>
        void RemoveAdjacentItems(int index, IEnumerable<T> items);
        /// <summary>
        /// Takes any number of indices to remove in one call.
        /// </summary>
        void RemoveAt(params int[] indices);
        int IndexOf(T item);
        T Get(int index);
    }
}
