namespace FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces
{
    /// <summary>
    /// The commands a market row binds: its watchlist, more-menu, buy and sell commands.
    /// </summary>
    public interface IMarketPOCommandsHolder
    {
    }
}
