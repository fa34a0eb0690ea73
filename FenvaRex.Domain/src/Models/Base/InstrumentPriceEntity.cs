namespace FenvaRex.Domain.Models.Base
{
    /// <summary>
    /// The names under which an instrument's prices are raised as changed.
    /// </summary>
    public static class InstrumentPriceEntity
    {
        public const string BidName = "Bid";

        public const string OfferName = "Offer";
    }
}
