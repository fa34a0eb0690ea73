// Stand-in for Microsoft.AppCenter: calls are recorded and nothing is sent.
namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static readonly List<string> Started = new();

        /// <summary>
        /// The app secret is ignored and only the service type names are kept, in call order;
        /// AppCenter starts those services with that secret.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            lock (Started) Started.AddRange(services.Select(s => s.Name));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static readonly List<(string Name, IDictionary<string, string> Properties)> TrackedEvents = new();

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            lock (TrackedEvents) TrackedEvents.Add((name, properties));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class FailedToSendErrorReportEventArgs : EventArgs
    {
        public object Exception { get; set; }
    }

    public class SendingErrorReportEventArgs : EventArgs
    {
    }

    public class SentErrorReportEventArgs : EventArgs
    {
    }

    public delegate bool ShouldAwaitUserConfirmationCallback();

    /// <summary>No crash reports here: nothing crashed last time and no report is ever sent.</summary>
    public static class Crashes
    {
        public static event EventHandler<FailedToSendErrorReportEventArgs> FailedToSendErrorReport;
        public static event EventHandler<SendingErrorReportEventArgs> SendingErrorReport;
        public static event EventHandler<SentErrorReportEventArgs> SentErrorReport;

        public static ShouldAwaitUserConfirmationCallback ShouldAwaitUserConfirmation { get; set; }

        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(false);
    }
}
