using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Mobile.Core.Events.ApplicationEvents
{
    /// <summary>
    /// Resolved at start, it hears the application's state (its start, going to the background and coming back) and tells each change
    /// with the connection the app has then: on the internet, the internet at large.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class ApplicationEventsStateManager : IApplicationEventsStateManager
    {
        private readonly IMvxMessenger _messenger;
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly MvxSubscriptionToken _applicationStateToken;

        public ApplicationEventsStateManager(IMvxMessenger messenger, IConnectivityWatcher connectivityWatcher)
        {
            _messenger = messenger;
            _connectivityWatcher = connectivityWatcher;
            _applicationStateToken = messenger.Subscribe<ApplicationStateMessage>(OnApplicationStateChanged, MvxReference.Strong);
        }

        private void OnApplicationStateChanged(ApplicationStateMessage message)
        {
            var networkAccess = _connectivityWatcher.CurrentNetworkAccess;
            _messenger.Publish(new ApplicationStateChangedMessage(this,
                networkAccess == NetworkAccess.Internet ? NetworkAccess.Global : networkAccess));
        }
    }
}
