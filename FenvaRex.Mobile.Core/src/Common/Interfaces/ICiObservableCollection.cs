/*
 * A list that raises collection and property change notifications and adds bulk and positional
 * edits. These cover adding, removing or replacing many items at once, inserting a range,
 * replacing a range, and moving or refreshing a single item.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface ICiObservableCollection<T> : IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddRange(IEnumerable<T> items);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddIfNotExist(T item);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveItems(IEnumerable<T> items);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReplaceWith(IEnumerable<T> items);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReplaceItem(int index, T item);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshItem(T item);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InsertRange(int index, IEnumerable<T> items);
        /// <summary>
        /// firstIndex and oldSize give the start and length of the existing block that the supplied
        /// items take over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReplaceRange(IEnumerable<T> items, int firstIndex, int oldSize);
        /// <summary>
        /// Takes a starting index together with the items, so the removal is described as one
        /// contiguous block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveAdjacentItems(int index, IEnumerable<T> items);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Move(int oldIndex, int newIndex);
    }
}
