namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Resolved once at start (App.InitializeLastChance / StartGlobalObservers) so that it is built
    /// and starts observing; the tree calls none of its members.
    /// </summary>
    public interface IDeepLinkService
    {
    }
}
