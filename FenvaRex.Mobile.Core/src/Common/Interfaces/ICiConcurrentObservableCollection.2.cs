/*
 * Contract for an enumerable collection that raises collection-changed events and offers single
 * and bulk operations: adding, replacing, inserting and removing several items at once, index
 * lookup and access.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface ICiConcurrentObservableCollection<T> : IEnumerable<T>, INotifyCollectionChanged
    {
        void Add(T item);
        void AddRange(IEnumerable<T> items);
        void ReplaceWith(IEnumerable<T> items);
        void Insert(int index, T item);
        void Insert(int[] indices, T[] items);
        void Clear();
        void Remove(T item);
        /// <summary>
        /// The callback receives the collection itself, so several operations can be grouped in one
        /// call.
        /// </summary>
        void BatchUpdates(Action<ICiConcurrentObservableCollection<T>> action);
        void InsertRange(int index, IEnumerable<T> items);
        void RemoveAdjacentItems(int index, IEnumerable<T> items);
        void RemoveAt(params int[] indices);
        int IndexOf(T item);
        T Get(int index);
    }
}
