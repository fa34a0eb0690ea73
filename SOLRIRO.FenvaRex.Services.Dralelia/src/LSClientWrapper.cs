/*
 * Holds one LSClient created with the wrapper and passes batching calls straight to it, while
 * remembering the last connection info and listener for reconnects.
 */
using System;
using Dralelia.DotNetStandard.Client;
using NLog;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    public partial class LSClientWrapper : ILSClientWrapper
    {
        private readonly LSClient _lsClient;
        private ConnectionInfo _lastConnectionInfo;
        private IConnectionListener _lastConnectionListener;
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public LSClientWrapper()
        {
            _lsClient = new LSClient();
            // Fixed at three minutes; the property has no setter.
            ReconnectionTimeout = TimeSpan.FromMinutes(3);
        }

        public TimeSpan ReconnectionTimeout { get; }

        public void ReplaceConnectionInfo(ConnectionInfo connectionInfo)
        {
            AnotarLogger.Debug($"Switching Dralelia to a different CONNID");
            _lastConnectionInfo = connectionInfo;

            // Hands the new info, the remembered listener and TimeSpan.Zero to ReconnectTask.
            ReconnectTask(connectionInfo, _lastConnectionListener, TimeSpan.Zero);
        }

        public void BatchRequests(int batchSize)
        {
            _lsClient.BatchRequests(batchSize);
        }

        public void CloseBatch()
        {
            _lsClient.CloseBatch();
        }
    }
}
