// Stand-in for Plugin.StoreReview: there is no store here, so a review request is logged.
namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        void RequestReview(bool testMode);
    }
}

namespace Plugin.StoreReview
{
    public class LoggingStoreReview : Abstractions.IStoreReview
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetLogger(nameof(LoggingStoreReview));

        public void RequestReview(bool testMode) => Log.Info("Store review requested (test mode: {0})", testMode);
    }
}
