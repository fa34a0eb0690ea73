// Stand-in for MvvmCross's weak event subscriptions: the source does not keep the handler's target alive.
using System.ComponentModel;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    /// <summary>Hooks a named event of the source; the handler's target is held weakly; Dispose unhooks.</summary>
    public class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
    {
        private readonly WeakReference<TSource> _source;
        private readonly EventInfo _event;
        private readonly Delegate _hook;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Delegate _staticHandler;

        public MvxWeakEventSubscription(TSource source, string eventName, Delegate handler)
        {
            _source = new WeakReference<TSource>(source);
            _event = source.GetType().GetEvent(eventName) ?? FindOnInterfaces(eventName)
                ?? throw new ArgumentException($"Event {eventName} not found on {source.GetType()}", nameof(eventName));
            // A handler without a target, such as one made from a static method, is held strongly
            // here and always called; MvvmCross instead rejects static methods in weak
            // subscriptions by throwing an ArgumentException.
            if (handler.Target == null)
                _staticHandler = handler;
            else
            {
                _target = new WeakReference(handler.Target);
                _method = handler.Method;
            }
            _hook = Delegate.CreateDelegate(_event.EventHandlerType, this,
                typeof(MvxWeakEventSubscription<TSource, TEventArgs>).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(source, _hook);
        }

        private static EventInfo FindOnInterfaces(string eventName) =>
            typeof(TSource).GetInterfaces().Prepend(typeof(TSource)).Select(i => i.GetEvent(eventName)).FirstOrDefault(e => e != null);

        private void OnEvent(object sender, TEventArgs e)
        {
            if (_staticHandler != null)
            {
                _staticHandler.DynamicInvoke(sender, e);
                return;
            }
            var target = _target.Target;
            if (target == null)
            {
                Dispose();
                return;
            }
            try
            {
                _method.Invoke(target, new[] { sender, e });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        public void Dispose()
        {
            if (_source.TryGetTarget(out var source))
                _event.RemoveEventHandler(source, _hook);
        }
    }

    public class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>
    {
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
            : base(source, nameof(INotifyPropertyChanged.PropertyChanged), handler) { }
    }

    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);

        public static MvxWeakEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, Action<TSource, TEventArgs> eventHandler)
            where TSource : class
            => new MvxWeakEventSubscription<TSource, TEventArgs>(source, eventName, eventHandler);

        public static MvxWeakEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TDelegate, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> eventHandler)
            where TSource : class
            => new MvxWeakEventSubscription<TSource, TEventArgs>(source, eventName, eventHandler);
    }
}
