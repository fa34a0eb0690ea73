// Stand-in for MvvmCross's property-change base class (raised on the calling thread).
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace MvvmCross.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged, INotifyPropertyChanging
    {
        Task RaisePropertyChanged(string whichProperty);
        Task RaisePropertyChanged<T>(Expression<Func<T>> property);
    }

    public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
            => RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);

        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            PropertyChanged?.Invoke(this, changedArgs);
            return Task.CompletedTask;
        }

        /// <summary>Runs the action on the main thread: here the calling thread.</summary>
        public void InvokeOnMainThread(Action action, bool maskExceptions = true) => action();

        /// <summary>An empty name tells listeners that every property changed.</summary>
        public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
