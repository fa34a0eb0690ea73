using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using NLog;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    /// <summary>
    /// Subscribes to one message type between Start and Stop and hands each message to
    /// OnMessageArrived. With performWhileComposed the publisher waits for the handling; otherwise
    /// the message is handled on the main thread without holding up the publisher.
    /// </summary>
    public abstract class MessageObserver<TMessage> : IMessageObserver where TMessage : MvxMessage
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly bool _performWhileComposed;
        private MvxSubscriptionToken _subscriptionToken;

        protected MessageObserver(bool performWhileComposed = true)
        {
            _performWhileComposed = performWhileComposed;
        }

        public bool IsObserving => _subscriptionToken != null;

        public virtual bool ShouldStopOnDisappearing { get; set; } = true;

        public virtual bool ShouldStopOnDestroy => true;

        /// <summary>
        /// Stopped on disappearing and on destroying as the two flags above say; not kept after
        /// stopping unless persistent.
        /// </summary>
        public bool HasOption(MessageObserverOptions options) =>
            (!options.HasFlag(MessageObserverOptions.UnsubscribeOnDisappearing) || ShouldStopOnDisappearing)
            && (!options.HasFlag(MessageObserverOptions.UnsubscribeOnDestroying) || ShouldStopOnDestroy)
            && (!options.HasFlag(MessageObserverOptions.DoNotKeepAfterStoppping) || this is not IPersistentMessageObserver);

        /// <summary>
        /// The messenger given to Start, for observers that publish in turn.
        /// </summary>
        protected IMvxMessenger Messenger { get; private set; }

        public void Start(IMvxMessenger messenger)
        {
            if (IsObserving)
                return;

            Messenger = messenger;
            _subscriptionToken = _performWhileComposed
                ? messenger.Subscribe<TMessage>(message => OnMessageArrived(message).GetAwaiter().GetResult(), MvxReference.Strong)
                : messenger.SubscribeOnMainThread<TMessage>(message => _ = HandleAsync(message), MvxReference.Strong);
        }

        public virtual void Stop()
        {
            _subscriptionToken?.Dispose();
            _subscriptionToken = null;
        }

        public void Dispose() => Stop();

        protected abstract Task OnMessageArrived(TMessage messageToHandle);

        private async Task HandleAsync(TMessage message)
        {
            try
            {
                await OnMessageArrived(message);
            }
            catch (Exception exception)
            {
                Logger.Error(exception, $"{GetType().Name} failed to handle {typeof(TMessage).Name}");
            }
        }
    }
}
