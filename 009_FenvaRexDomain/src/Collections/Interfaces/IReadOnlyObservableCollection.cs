using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FenvaRex.Domain.Collections.Interfaces
{
    public interface IReadOnlyObservableCollection<out T> : IReadOnlyCollection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
    }
}
