using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FenvaRex.Domain.Collections.Interfaces
{
    public interface IReadOnlyObservableCollection<out T> : IReadOnlyCollection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// The item last added or replaced.
        /// </summary>
        T Item { get; }

        /// <summary>
        /// True while the items are being read again.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// True once the items have been read.
        /// </summary>
        bool IsDeserialized { get; }

        /// <summary>
        /// Asks for the items to be read again; IsBusy changes while they are.
        /// </summary>
        void RequestDeserialization();
    }
}
