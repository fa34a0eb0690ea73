// Stand-in for the MvvmCross Messenger plugin: subscribers are held weakly unless asked otherwise, and
// publishing delivers to every live subscriber of the message type (and its base types).
namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>Unsubscribes when disposed; keeps a weak subscription's action alive.</summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _dispose;
        private readonly object _keepAlive;

        internal MvxSubscriptionToken(Guid id, Action dispose, object keepAlive)
        {
            Id = id;
            _dispose = dispose;
            _keepAlive = keepAlive;
        }

        public Guid Id { get; }

        public void Dispose() => _dispose();
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
        void Publish(MvxMessage message);
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        /// <summary>A weak subscription holds its action weakly; the token holds it strongly, so it lives while the token does.</summary>
        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference<Delegate> _weak;

            public Subscription(Delegate action, MvxReference reference, bool onThreadPool, string tag)
            {
                OnThreadPool = onThreadPool;
                Tag = tag;
                if (reference == MvxReference.Strong)
                    _strong = action;
                else
                    _weak = new WeakReference<Delegate>(action);
            }

            public Guid Id { get; } = Guid.NewGuid();
            public bool OnThreadPool { get; }
            public string Tag { get; }
            public bool IsAlive => _strong != null || _weak.TryGetTarget(out _);

            public bool Deliver(MvxMessage message)
            {
                Delegate action = _strong;
                if (action == null && !_weak.TryGetTarget(out action))
                    return false;
                try
                {
                    action.DynamicInvoke(message);
                }
                catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
        }

        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(new Subscription(deliveryAction, reference, false, tag), deliveryAction);

        /// <summary>The calling thread stands for the main thread.</summary>
        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(new Subscription(deliveryAction, reference, false, tag), deliveryAction);

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(new Subscription(deliveryAction, reference, true, tag), deliveryAction);

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
            => Remove(typeof(TMessage), mvxSubscriptionId.Id);

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage => CountSubscriptionsFor<TMessage>() > 0;

        public int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            lock (_subscriptions)
                return _subscriptions.TryGetValue(typeof(TMessage), out var list) ? list.Values.Count(s => s.IsAlive) : 0;
        }

        /// <summary>
        /// This stub chooses subscribers by the message's runtime type and each of its base types,
        /// so a subscriber to a base message type also gets derived messages; MvvmCross publishes
        /// only to subscribers of TMessage itself, and uses the runtime type only when TMessage is
        /// MvxMessage.
        /// </summary>
        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage => Publish((MvxMessage)message);

        public void Publish(MvxMessage message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            var targets = new List<(Type, Subscription)>();
            lock (_subscriptions)
                for (var type = message.GetType(); type != typeof(object); type = type.BaseType)
                    if (_subscriptions.TryGetValue(type, out var list))
                        targets.AddRange(list.Values.Select(s => (type, s)));
            foreach (var (type, subscription) in targets)
            {
                if (subscription.OnThreadPool)
                    Task.Run(() => subscription.Deliver(message));
                else if (!subscription.Deliver(message))
                    Remove(type, subscription.Id);
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Subscription subscription, Delegate action)
        {
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var list))
                    _subscriptions[typeof(TMessage)] = list = new Dictionary<Guid, Subscription>();
                list[subscription.Id] = subscription;
            }
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id), action);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_subscriptions)
                if (_subscriptions.TryGetValue(messageType, out var list))
                    list.Remove(id);
        }
    }
}
