using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Base;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using MvvmCross.Plugin.Messenger;
using NLog;
using SOLRIRO.FenvaRex.Common.Enums;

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
        private NetworkAccess _appNetworkState = NetworkAccess.Internet;
        private NetworkAccess _networkStateBeforeMessage = NetworkAccess.Internet;

        /// <summary>
        /// The screen an observer of the connection reports to.
        /// </summary>
        protected readonly IConnectionChangedReceiver viewModel;

        protected MessageObserver(bool performWhileComposed = true)
        {
            _performWhileComposed = performWhileComposed;
        }

        protected MessageObserver(IConnectionChangedReceiver viewModel, bool performWhileComposed = true)
            : this(performWhileComposed)
        {
            this.viewModel = viewModel;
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

        /// <summary>
        /// Hands the message to <see cref="Receive"/>, told whether it tells of the network; the network state it tells is the app's from
        /// then on (a message published again while it is received finds the state unchanged). Receive runs off the publisher's context,
        /// which waits for it, so that its awaits do not wait for that context; its failure is logged.
        /// </summary>
        protected virtual async Task OnMessageArrived(TMessage messageToHandle)
        {
            // A change of the application's state tells the network it has then, as a change of the connection does.
            var networkState = (messageToHandle as InternetConnectionChangedMessage)?.NetworkState
                ?? (messageToHandle as ApplicationStateChangedMessage)?.NetworkState;
            _networkStateBeforeMessage = _appNetworkState;
            if (networkState != null)
            {
                _appNetworkState = networkState.Value;
            }

            try
            {
                await Task.Run(() => Receive(messageToHandle, networkState != null)).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Logger.Error(exception, $"{GetType().Name} failed to receive {typeof(TMessage).Name}");
            }
        }

        /// <summary>
        /// Receives a given message; <paramref name="messageObservingEventNetWork"/> says whether it tells of the network.
        /// </summary>
        public virtual Task Receive(TMessage message, bool messageObservingEventNetWork) => Task.CompletedTask;

        /// <summary>
        /// The network state the app had before the message being received (the app starts connected).
        /// </summary>
        protected NetworkAccess AppNetworkState() => _networkStateBeforeMessage;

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
