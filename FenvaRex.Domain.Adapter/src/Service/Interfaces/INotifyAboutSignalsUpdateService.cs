/*
 * Declares how signal update handlers are added and removed, and how a signal, given only by its
 * integer id, is passed on through Notify.
 */
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using Logger = NLog.Logger;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface INotifyAboutSignalsUpdateService
    {
        void AddNotificationHandler(ISignalUpdateHandler handler);
        void RemoveNotificationHandler(ISignalUpdateHandler handler);
        void Notify(int signalId);
    }
}
