/*
 * Exposes an ObservableCollection as a read-only view with an optional filter, and re-raises the
 * source's change and property notifications as this view's own. The source is held only through a
 * weak reference, so every read goes through SourceCollection. Once the source is gone, Count is
 * 0, enumeration yields nothing and IsDeserialized is false. An enumerator copies the source into
 * a list when it is created and applies the filter while stepping, so later source changes do not
 * reach an enumerator already running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Collections.Interfaces;

namespace FenvaRex.Domain.Adapter.Collections
{
    public class ReadOnlyObservableCollection<T> : IReadOnlyObservableCollection<T>
    {
        private readonly Predicate<T> _filter;

        private readonly WeakReference<ObservableCollection<T>> _sourceCollection;

        public ReadOnlyObservableCollection(ObservableCollection<T> sourceCollection) : this(sourceCollection, null)
        {
        }

        public ReadOnlyObservableCollection(ObservableCollection<T> sourceCollection, Predicate<T> filter)
        {
            _filter = filter;
            _sourceCollection = new WeakReference<ObservableCollection<T>>(sourceCollection);
            // The handlers are attached right after the weak reference is stored; a null source
            // throws here, at the first event subscription.
            sourceCollection.CollectionChanged += OnCollectionChanged;
            ((INotifyPropertyChanged)sourceCollection).PropertyChanged += OnPropertyChanged;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;
        
        public T Item { get; private set; }

        public bool IsBusy { get; private set; }

        /// <summary>
        /// True only while the weakly held source can still be reached.
        /// </summary>
        public bool IsDeserialized => SourceCollection != null;

        /// <summary>
        /// The items are the source collection's own, in memory: reading them again ends at once.
        /// </summary>
        public void RequestDeserialization()
        {
            // Raises two IsBusy notifications in a row, true and then false, so listeners see a
            // full busy cycle with no work between them.
            IsBusy = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            IsBusy = false;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
        }

        /// <summary>
        /// Walks the whole source on each call and applies the filter; for example, a source of 1,
        /// 2, 3, 4 with a filter for even numbers gives 2.
        /// </summary>
        public int Count => SourceCollection?.Count(item => _filter == null || _filter(item)) ?? 0;

        private ObservableCollection<T> SourceCollection => _sourceCollection.TryGetTarget(out var source) ? source : null;

        /// <summary>
        /// If the source has been collected, a new empty collection is enumerated, so the caller
        /// gets no items instead of an error.
        /// </summary>
        public IEnumerator<T> GetEnumerator() => new Enumerator(SourceCollection ?? new ObservableCollection<T>(), _filter);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Passes the source's args on unchanged, with this view as the sender.
            PropertyChanged?.Invoke(this, args);
        }

        /// <summary>
        /// With a filter the source indexes do not match this view, so a reset is raised instead.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Without a filter, the source's own args pass through unchanged, with this view as
            // the sender.
            CollectionChanged?.Invoke(this, _filter == null ? args : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private class Enumerator : IEnumerator<T>
        {
            private readonly Predicate<T> _filter;
            private readonly List<T> _sourceCollectionMaterialized;
            private int _position;
            public Enumerator(ObservableCollection<T> sourceCollection, Predicate<T> filter)
            {
                _filter = filter;
                // This copy fixes the items for the enumerator's whole lifetime.
                _sourceCollectionMaterialized = sourceCollection.ToList();
                _position = -1;
            }

            /// <summary>
            /// Before the first MoveNext, or after it returns false, the position is outside the
            /// list and the list indexer throws.
            /// </summary>
            public T Current => _sourceCollectionMaterialized[_position];

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                // Skips the items the filter rejects. For example, with items a, b, c where only c
                // passes, the first call steps through 0, 1 and 2 and returns true at 2. The next
                // call moves to 3 and returns false.
                while (++_position < _sourceCollectionMaterialized.Count)
                    if (_filter == null || _filter(_sourceCollectionMaterialized[_position]))
                        return true;
                return false;
            }

            public void Reset()
            {
                _position = -1;
            }

            public void Dispose() { }
        }
    }
}
