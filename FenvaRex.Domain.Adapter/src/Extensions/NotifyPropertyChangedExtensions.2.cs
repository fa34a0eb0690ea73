/*
 * Wraps the PropertyChanged and PropertyChanging events of an object as Rx observables that yield
 * only the event arguments. The handler is attached when an observer subscribes and detached when
 * that subscription is disposed.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;

namespace FenvaRex.Domain.Adapter.Extensions {
    public static class NotifyPropertyChangedExtensions {
        public static IObservable<PropertyChangedEventArgs> FromPropertyChangedEvent(this INotifyPropertyChanged notify) {
            // Each subscription adds its own handler, so two subscribers mean two handlers on the
            // source object.
            var distinctValuesObservable = Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    x => notify.PropertyChanged += x,
                    x => notify.PropertyChanged -= x
                )
                .Select(z => z.EventArgs);
            return distinctValuesObservable;
        }

        public static IObservable<PropertyChangingEventArgs> FromPropertyChangingEvent(this INotifyPropertyChanging notify) {
            var distinctValuesObservable = Observable.FromEventPattern<PropertyChangingEventHandler, PropertyChangingEventArgs>(
                    x => notify.PropertyChanging += x,
                    x => notify.PropertyChanging -= x
                )
                .Select(z => z.EventArgs);
            return distinctValuesObservable;
        }
    }
}
