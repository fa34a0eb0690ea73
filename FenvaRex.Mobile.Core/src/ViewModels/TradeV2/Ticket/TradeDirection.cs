namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The V2 ticket's side, in the order of the prices it trades at: sell at the bid, none at the mid, buy at the offer.
    /// </summary>
    public enum TradeDirection
    {
        Sell,
        None,
        Buy
    }
}
