using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// A market row that follows the market's prices while subscribed.
    /// </summary>
    public interface IMarketPO : IPOBase, IMarketHolder, ISubscriber
    {
        int Id { get; set; }

        string Name { get; }

        /// <summary>
        /// The sell price.
        /// </summary>
        decimal BidValue { get; }

        /// <summary>
        /// The buy price.
        /// </summary>
        decimal OfferValue { get; }

        void SetAdjustmentsToPricing(decimal offerAdjustment, decimal bidAdjustment);
    }
}
