/*
 * Keeps a List<T> behind a recursive ReaderWriterLockSlim and raises CollectionChanged after
 * changes. Every mutator passes a lambda to ExecuteSafeWriteWithNotification, which takes the
 * write lock and runs the change. The lambda returns the event args, and the helper hands them to
 * InvokeCollectionChanged while the lock is still held. Single-item Add, Insert and Remove report
 * exact positions, AddRange reports one multi-item Add, and other bulk changes report Reset.
 * BatchUpdates holds the lock across a caller's action, drops the inner events, then raises one
 * Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Common
{
    public partial class CiConcurrentObservableCollection<T> : ICiConcurrentObservableCollection<T>
    {
        /// <summary>
        /// Recursion support matters for BatchUpdates: it already holds the write lock, and the Add
        /// or Remove calls made inside its action enter the lock again through the helper.
        /// </summary>
        private readonly ReaderWriterLockSlim _readerWriterLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly List<T> _innerCollection = new List<T>();
        /// <summary>
        /// Set only by BatchUpdates. While it is true, mutations still happen, but the helper
        /// discards their event args.
        /// </summary>
        private bool _suppressEvents;


        #region INotifyCollectionChanged


        public event NotifyCollectionChangedEventHandler? CollectionChanged;


        #endregion


        #region Add


        public void Add(T item)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Add(item);

                // Count - 1 is the new item's index: adding to a list of 2 gives Count 3, so the
                // event says index 2.
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _innerCollection.Count - 1);
            });
        }


        public void AddRange(IEnumerable<T> items)
        {
            // An existing List<T> is used as is, not copied, so the event args hold the caller's
            // instance. Any other sequence is enumerated once into a new list.
            var list = items as List<T> ?? items.ToList();

            // Empty input returns before the lock is taken, so no event is raised.
            if (!list.Any())
            {
                return;
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                // Captured before adding: with 5 existing items and 3 new ones, the event reports
                // 3 items starting at index 5.
                var indexStart = _innerCollection.Count;

                _innerCollection.AddRange(list);

                return new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    list,
                    indexStart);
            });
        }


        #endregion


        public void ReplaceWith(IEnumerable<T> items)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Clear();
                // Clear and refill happen under one lock hold with a single Reset, so listeners
                // never receive an event for the emptied state.
                _innerCollection.AddRange(items);

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }


        #region Insert


        public void Insert(int index, T item)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Insert(index, item);

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
            });
        }


        /// <summary>
        /// Pairs indices[i] with items[i] and inserts them in array order, so each index applies to
        /// the list as already changed. For example, indices [0, 0] leave items[1] ahead of
        /// items[0]. If items is shorter than indices, the call throws partway, earlier inserts
        /// stay, and no event is raised.
        /// </summary>
        public void Insert(int[] indices, T[] items)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                for (var i = 0; i < indices.Length; i++)
                {
                    _innerCollection.Insert(indices[i], items[i]);
                }

                // Reset is used because the inserted positions need not be contiguous.
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }


        public void InsertRange(int index, IEnumerable<T> items)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.InsertRange(index, items);

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }


        #endregion


        #region Remove


        public void RemoveAt(params int[] indices)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                // Removing from the highest index down keeps lower indices valid. For [a,b,c,d]
                // with indices [1,3], d goes first and then b, leaving [a,c]; ascending order
                // would fail on index 3 after b was gone. A repeated index removes two different
                // items.
                var indicesList = indices.OrderByDescending(x => x).ToList();

                foreach (var index in indicesList)
                {
                    _innerCollection.RemoveAt(index);
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }


        /// <summary>
        /// Only the count of items is used, not the items themselves: the call removes list.Count
        /// entries starting at index, whatever they hold. Empty input returns without an event.
        /// </summary>
        public void RemoveAdjacentItems(int index, IEnumerable<T> items)
        {
            var list = items as List<T> ?? items.ToList();

            if (!list.Any())
            {
                return;
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.RemoveRange(index, list.Count);

                return new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset);
            });
        }


        #endregion


        #region Batch Updates


        /// <summary>
        /// Inner mutations made by the action enter the lock again and are applied, but their
        /// events are dropped. After the lock is released and suppression cleared, the finally
        /// block raises one Reset, even if the action threw. The exception then still propagates.
        /// </summary>
        public void BatchUpdates(Action<ICiConcurrentObservableCollection<T>> action)
        {
            try
            {
                _suppressEvents = true;

                _readerWriterLock.EnterWriteLock();

                action(this);
            }
            finally
            {
                _readerWriterLock.ExitWriteLock();

                _suppressEvents = false;

                ExecuteSafeWriteWithNotification(() => new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
            }
        }


        #endregion


        public void Clear()
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Clear();

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }


        public void Remove(T item)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                // IndexOf uses default equality and finds the first match only, so with duplicates
                // only the earliest copy is removed.
                var index = _innerCollection.IndexOf(item);

                if (index == -1)
                {
                    // Returning null tells the helper to skip the event, so removing an absent
                    // item is silent.
                    return null;
                }

                _innerCollection.RemoveAt(index);

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
            });
        }


        #region Private Methods


        /// <summary>
        /// The lambda performs the change and returns its event args, or null to raise nothing. The
        /// finally block releases the lock even when the lambda throws.
        /// </summary>
        private void ExecuteSafeWriteWithNotification(Func<NotifyCollectionChangedEventArgs?> action)
        {
            try
            {
                _readerWriterLock.EnterWriteLock();

                var args = action();

                if (args == null || _suppressEvents)
                {
                    return;
                }

                // Raised while the write lock is still held.
                InvokeCollectionChanged(args);
            }
            finally
            {
                _readerWriterLock.ExitWriteLock();
            }
        }


        #endregion


        public partial class SimpleEnumerator : IEnumerator<T>
        {
            private readonly List<T> _innerCollection;
            private readonly int _count;
            private int _position;
            private T _currentItem;
            private bool _lastMoveNext;


            public SimpleEnumerator(List<T> innerCollection)
            {
                _innerCollection = innerCollection;
                // Count is captured once here, so later changes to the list do not change this
                // enumerator's _count.
                _count = innerCollection.Count;
                _currentItem = default(T);
            }


            public T Current
            {
                get { return _currentItem; }
            }
#pragma warning disable CS8603
            /// <summary>
            /// CS8603 is suppressed because _currentItem can be default(T), which is null for
            /// reference types.
            /// </summary>
            object IEnumerator.Current
            {
                get { return _currentItem; }
            }
#pragma warning restore CS8603


            public void Reset()
            {
                _position = -1;
                _currentItem = default(T);
                _lastMoveNext = false;
            }

            public void Dispose()
            {
            }
        }
    }
}
