/*
 * A list shared between threads that raises CollectionChanged after each change, guarded by one
 * ReaderWriterLockSlim. Each mutating member passes a closure to ExecuteSafeWriteWithNotification,
 * which runs it under the write lock and raises the event with the arguments the closure returns.
 * Reads and enumeration go through ExecuteSafeRead under the read lock. BatchUpdates runs several
 * mutations under one write lock and replaces their separate events with a single Reset.
 * Enumerators walk a copy taken under the read lock, so later changes never reach them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Common
{
    public class CiConcurrentObservableCollection<T> : ICiConcurrentObservableCollection<T>
    {
        #region Members

        /// <summary>
        /// Backing list, touched only inside the closures passed to the two lock helpers.
        /// </summary>
        private readonly List<T> _innerCollection;
        /// <summary>
        /// True only while a BatchUpdates action runs; together with IsWriteLockHeld it tells the
        /// write helper that the calling thread is inside a batch.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Built with the default no-recursion policy, so a thread may not enter a lock it already
        /// holds.
        /// </summary>
        private readonly ReaderWriterLockSlim _readerWriterLock = new ReaderWriterLockSlim();

        public CiConcurrentObservableCollection()
        {
            _innerCollection = new List<T>();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public void Add(T item)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Add(item);
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item);
            });
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            // Materialized once so a lazy sequence is enumerated a single time; null or empty
            // input returns before the lock is taken, and no event is raised.
            var itemsList = items.ToList();
            if (!itemsList.Any())
            {
                return;
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.AddRange(itemsList);
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsList);
            });
        }

        public void ReplaceWith(IEnumerable<T> items)
        {
            var operational = true;
            // Unlike AddRange, null or empty input still clears the list and raises Reset:
            // ReplaceWith(null) on three items leaves none and notifies.
            var itemsList = items?.ToList();
            if (itemsList == null || !itemsList.Any())
            {
                operational = false;
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Clear();
                if (operational)
                {
                    _innerCollection.AddRange(itemsList);
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }

        public void Insert(int index, T item)
        {
            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.Insert(index, item);
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
            });
        }

        public void Insert(int[] indices, T[] items)
        {
            if (indices == null)
            {
                throw new ArgumentNullException(nameof(indices));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (indices.Length != items.Length)
            {
                throw new ArgumentException($"Length of {nameof(items)} and {nameof(indices)} collections must be the same.");
            }

            // Each index applies to the list as already changed by the earlier inserts: indices
            // {0, 0} with items {a, b} leave b before a. The event carries the items but no index.
            ExecuteSafeWriteWithNotification(() =>
            {
                for (int index = 0; index < indices.Length; index++)
                {
                    _innerCollection.Insert(indices[index], items[index]);
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items);
            });
        }

        public void InsertRange(int index, IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                _innerCollection.InsertRange(index, items);
                // The event's list is built after the insert, so items is enumerated a second time
                // here.
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items.ToList(), index);
            });
        }

        public void RemoveAt(params int[] indices)
        {
            if (indices == null)
            {
                throw new ArgumentNullException(nameof(indices));
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                // Iterate removal operation in descending order to avoid out of bounds exceptions
                List<T> removedItems = new List<T>();
                foreach (var index in indices.OrderByDescending(x => x))
                {
                    // ElementAtOrDefault gives null for an index outside the list, so for
                    // reference-type items such an index, or one holding null, is skipped instead
                    // of throwing. removedItems ends up in descending index order.
                    T value = _innerCollection.ElementAtOrDefault(index);
                    if (value != null)
                    {
                        removedItems.Add(value);
                        _innerCollection.RemoveAt(index);
                    }
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItems);
            });
        }

        public void RemoveAdjacentItems(int index, IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }
            
            ExecuteSafeWriteWithNotification(() =>
            {
                // As many elements are removed as items holds, all at the same index, because each
                // removal shifts the rest down: index 2 with three items removes positions 2, 3
                // and 4. The items are only counted and reported in the event; they are not
                // compared with what is removed.
                var removedItems = items.ToList();
                for (int i = 0; i < removedItems.Count; i++)
                {
                    _innerCollection.RemoveAt(index);
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItems, index);
            });
        }
        public void BatchUpdates(Action<ICiConcurrentObservableCollection<T>> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            ExecuteSafeWriteWithNotification(() =>
            {
                // The flag is set while this thread holds the write lock, so writes the action
                // makes back into this collection take the direct path in the write helper and
                // raise no events of their own. If the action throws, the flag is still cleared
                // and no event is raised.
                _suppressEvents = true;
                try
                {
                    action.Invoke(this);
                }
                finally
                {
                    _suppressEvents = false;
                }

                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            });
        }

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
                _innerCollection.Remove(item);
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item);
            });
        }

        public int IndexOf(T item)
        {
            return ExecuteSafeRead(() => _innerCollection.IndexOf(item));
        }

        public T Get(int index)
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            return ExecuteSafeRead(() => _innerCollection[index]);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // The copy is taken under the read lock, so the lock is not held while the caller
            // iterates.
            return ExecuteSafeRead(() => new SimpleEnumerator(_innerCollection.ToList()));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion Members

        #region Helpers

        /// <summary>
        /// A null action is ignored here, while ExecuteSafeRead throws for one. The upgradeable
        /// lock is taken first and kept while CollectionChanged runs after the write lock is
        /// released. Other threads can read during handlers, but no other writer can start until
        /// they return. Under the no-recursion policy, a handler that writes to this collection on
        /// the same thread throws LockRecursionException.
        /// </summary>
        private void ExecuteSafeWriteWithNotification(Func<NotifyCollectionChangedEventArgs> action)
        {
            if (action == null)
            {
                return;
            }

            // Inside a BatchUpdates action on the thread that holds the write lock, the change is
            // made directly and its event arguments are dropped.
            if (_suppressEvents && _readerWriterLock.IsWriteLockHeld)
            {
                action.Invoke();
                return;
            }

            _readerWriterLock.EnterUpgradeableReadLock();
            _readerWriterLock.EnterWriteLock();
            try
            {
                NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs;
                // If the mutation throws, the write lock is still released and the exception
                // propagates without any CollectionChanged event.
                try
                {
                    notifyCollectionChangedEventArgs = action.Invoke();
                }
                finally
                {
                    _readerWriterLock.ExitWriteLock();
                }

                CollectionChanged?.Invoke(this, notifyCollectionChangedEventArgs);
            }
            finally
            {
                _readerWriterLock.ExitUpgradeableReadLock();
            }
        }

        private TResult ExecuteSafeRead<TResult>(Func<TResult> action)
        {
            if(action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            _readerWriterLock.EnterReadLock();
            try
            {
                return action.Invoke();
            }
            finally
            {
                _readerWriterLock.ExitReadLock();
            }
        }

        #endregion Helpers

        #region Classes

        public class SimpleEnumerator : IEnumerator<T>
        {
            #region Members

            private readonly List<T> _innerCollection;
            private int _position = -1;
            private readonly int _count;
            private T _currentItem;
            private bool _lastMoveNext;

            public SimpleEnumerator(List<T> innerCollection)
            {
                _innerCollection = innerCollection;
                _count = _innerCollection.Count;
            }

            public T Current
            {
                get
                {
                    // Valid only after a MoveNext that returned true; reading before the first
                    // call or past the end throws.
                    if (_lastMoveNext)
                    {
                        return _currentItem;
                    }
                    throw new InvalidOperationException("Current item is in undefined state.");
                }
            }

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                if (_count != _innerCollection.Count)
                {
                    throw new InvalidOperationException("Collection was modified. Enumeration position may be broken and cannot continue.");
                }

                // The position starts at -1, so the first MoveNext moves to element 0; for an
                // empty copy it returns false at once.
                _position++;
                _lastMoveNext = _position < _innerCollection.Count;
                if (_lastMoveNext)
                {
                    _currentItem = _innerCollection[_position];
                }
                return _lastMoveNext;
            }

            public void Reset()
            {
                throw new NotSupportedException();
            }

            public void Dispose()
            {
            }

            #endregion Members
        }
        #endregion Classes
    }
}
