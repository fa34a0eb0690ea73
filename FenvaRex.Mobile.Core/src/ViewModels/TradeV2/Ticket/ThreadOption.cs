namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The thread a screen's message subscription is delivered on.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        MainThread,
        BackgroundThread
    }
}
