namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IPriceLsTableSubscriptionData : ILsTableSubscriptionData
    {
        /// <summary>
        /// The market id passed to the price factory's Create.
        /// </summary>
        int MarketId { get; }

        /// <summary>
        /// The price table's client-side state.
        /// </summary>
        DraleliaTableSubscription PricesTable => DraleliaTableSubscription;
    }
}
