namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// A market's bid, mid and offer at one moment.
    /// </summary>
    public class PriceLevels
    {
        public PriceLevels(decimal bid, decimal offer)
        {
            Bid = bid;
            Offer = offer;
        }

        public decimal Bid { get; }

        public decimal Mid => (Bid + Offer) / 2;

        public decimal Offer { get; }
    }
}
