// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    public interface IConnectionListener
    {
        void OnConnectionEstablished();
        void OnSessionStarted(bool isPolling);
        void OnNewBytes(long bytes);
        void OnDataError(PushServerException e);
        void OnActivityWarning(bool warningOn);
        void OnClose();
        void OnEnd(int cause);
        void OnFailure(PushServerException e);
        void OnFailure(PushConnException e);
    }
}
