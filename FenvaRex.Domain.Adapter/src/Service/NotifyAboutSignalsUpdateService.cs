using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using NLog;
using SOLRIRO.FenvaRex.Common;
using Logger = NLog.Logger;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration(false)]
    public class NotifyAboutSignalsUpdateService : INotifyAboutSignalsUpdateService
    {
        /// <summary>
        /// Keeps one handler only. Adding another replaces the one before.
        /// </summary>
        ISignalUpdateHandler _handler;

        public void AddNotificationHandler(ISignalUpdateHandler handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Removes the handler, so it is told of no more changes.
        /// </summary>
        public void RemoveNotificationHandler(ISignalUpdateHandler handler)
        {
            // Only the handler that is set can remove itself.
            if (_handler == handler)
                _handler = null;
        }

        public void Notify(int signalId)
        {
            // With no handler the call does nothing.
            _handler?.RespondToSignalUpdate(signalId);
        }
    }
}
