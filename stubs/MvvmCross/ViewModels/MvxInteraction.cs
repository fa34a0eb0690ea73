// Stand-in for MvvmCross's interactions (a view model asks its view to do something).
namespace MvvmCross.Base
{
    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}

namespace MvvmCross.ViewModels
{
    using MvvmCross.Base;

    public interface IMvxInteraction
    {
        event EventHandler Requested;
    }

    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    public class MvxInteraction : IMvxInteraction
    {
        public event EventHandler Requested;

        public void Raise() => Requested?.Invoke(this, EventArgs.Empty);
    }

    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request) => Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
    }

    /// <summary>
    /// Each added, removed or replaced item raises its own CollectionChanged event here.
    /// MvvmCross's range methods instead suppress the per-item events and raise one notification
    /// for the range.
    /// </summary>
    public class MvxObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public MvxObservableCollection() { }

        public MvxObservableCollection(IEnumerable<T> items) : base(items) { }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Add(item);
        }

        public void RemoveItems(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Remove(item);
        }

        public void ReplaceWith(IEnumerable<T> items)
        {
            var newItems = items.ToList();
            Clear();
            AddRange(newItems);
        }

        /// <summary>Replaces the oldSize items from firstIndex with the given items.</summary>
        public void ReplaceRange(IEnumerable<T> items, int firstIndex, int oldSize)
        {
            var newItems = items.ToList();
            for (var i = 0; i < oldSize; i++)
                RemoveAt(firstIndex);
            for (var i = 0; i < newItems.Count; i++)
                Insert(firstIndex + i, newItems[i]);
        }
    }
}
