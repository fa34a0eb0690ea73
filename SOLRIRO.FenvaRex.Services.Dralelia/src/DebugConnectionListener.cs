/*
 * Logs each connection callback at Info level together with its argument, for tracing a session;
 * it keeps no state, raises no events and starts no reconnects. Exception callbacks use
 * null-conditional access, so a null exception logs an empty reason instead of throwing.
 */
using Dralelia.DotNetStandard.Client;
using NLog;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    public class DebugConnectionListener : IConnectionListener
    {
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public void OnActivityWarning(bool warningOn)
        {
            AnotarLogger.Info($"ActivityWarning: {warningOn}");
        }

        public void OnClose()
        {
            AnotarLogger.Info($"OnClose");
        }

        public void OnConnectionEstablished()
        {
            AnotarLogger.Info($"OnConnectionEstablished");
        }

        public void OnDataError(PushServerException e)
        {
            AnotarLogger.Info($"OnDataError: {e?.GetServerErrorMessage()}");
        }

        public void OnEnd(int cause)
        {
            AnotarLogger.Info($"OnEnd {cause}");
        }

        public void OnFailure(PushServerException e)
        {
            AnotarLogger.Info($"OnFailure Reason: {e?.GetServerErrorMessage()}");
        }

        public void OnFailure(PushConnException e)
        {
            // Logs the raw message of the connection exception, where the server-exception
            // handlers log the server error message.
            AnotarLogger.Info($"OnFailure Reason: {e?.GetRawMessage()}");
        }

        public void OnNewBytes(long bytes)
        {
            AnotarLogger.Info($"OnNewBytes: {bytes}");
        }

        public void OnSessionStarted(bool isPolling)
        {
            AnotarLogger.Info($"OnSessionStarted: {isPolling}");
        }
    }
}
