namespace FenvaRex.Domain.Adapter.Extensions
{
    using System;
    using System.ComponentModel;
    using System.Reactive.Linq;
    using System.Runtime.CompilerServices;

    public static class NotifyPropertyChangedExtensions 
    {
        /// <summary>
        /// PropertyChanged as a simple IObservable stream [EventPattern&lt;PropertyChangedEventArgs&gt;]
        /// </summary>
        /// <param name="notify">The object raising the events</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IObservable<PropertyChangedEventArgs> ObservablePropertyChanged(this INotifyPropertyChanged notify)
        {
            // Subscribing attaches a handler to the source object and disposing the subscription
            // detaches it, so an undisposed subscription keeps the handler attached.
            return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                add => notify.PropertyChanged += add,
                remove => notify.PropertyChanged -= remove)
                    .Select(x => x.EventArgs);
        }

        /// <summary>
        /// PropertyChanging as a simple IObservable stream [EventPattern&lt;PropertyChangingEventArgs&gt;]
        /// </summary>
        /// <param name="notify">The object raising the events</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IObservable<PropertyChangingEventArgs> ObservablePropertyChanging(this INotifyPropertyChanging notify)
        {
            // Same pattern as above for PropertyChanging; handlers are attached per subscription.
            return Observable.FromEventPattern<PropertyChangingEventHandler, PropertyChangingEventArgs>(
                add => notify.PropertyChanging += add,
                remove => notify.PropertyChanging -= remove)
                    .Select(x => x.EventArgs);
        }
    }
}
