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
    /// <summary>
    /// Read-only view over an ObservableCollection, optionally narrowed by a predicate, which
    /// re-raises collection and property change notifications.
    /// </summary>
    public class ReadOnlyObservableCollection<T> : IReadOnlyObservableCollection<T>
    {
        /// <summary>
        /// Predicate given to the two-argument constructor and also handed to each Enumerator.
        /// </summary>
        private readonly Predicate<T> _filter;

        /// <summary>
        /// Held weakly, so this view alone does not keep the source collection alive.
        /// </summary>
        private readonly WeakReference<ObservableCollection<T>> _sourceCollection;

        public ReadOnlyObservableCollection(ObservableCollection<T> sourceCollection)
        {
        }

        public ReadOnlyObservableCollection(ObservableCollection<T> sourceCollection, Predicate<T> filter)
        {
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;
        
        public int Count { get; }

        private ObservableCollection<T> SourceCollection { get; }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
        }

        private class Enumerator : IEnumerator<T>
        {
            private readonly Predicate<T> _filter;
            /// <summary>
            /// Enumeration works over this List&lt;T&gt; rather than the live ObservableCollection.
            /// </summary>
            private readonly List<T> _sourceCollectionMaterialized;
            private int _position;
            public Enumerator(ObservableCollection<T> sourceCollection, Predicate<T> filter)
            {
            }

            public T Current { get; }

            object IEnumerator.Current { get; }

            public void Reset()
            {
            }

            public void Dispose() { }
        }
    }
}
