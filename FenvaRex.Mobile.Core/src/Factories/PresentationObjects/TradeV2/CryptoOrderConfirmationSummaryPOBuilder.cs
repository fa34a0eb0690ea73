/*
 * Declares and implements the builder of a crypto order confirmation's summary. It copies the
 * market, direction, original quantity and trigger price from the response.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public interface ICryptoOrderConfirmationSummaryPOBuilder
    {
        Task<ICryptoOrderConfirmationSummaryPO> BuildByParent(ICryptoOrderConfirmationResponse parent);
    }

    /// <summary>
    /// The confirmed crypto order's market, side, quantity asked for and price.
    /// </summary>
    public class CryptoOrderConfirmationSummaryPOBuilder : ICryptoOrderConfirmationSummaryPOBuilder
    {
        /// <summary>
        /// The quantity passed is the response's original quantity and the price is its trigger
        /// price. The summary is built synchronously and handed back as an already completed task.
        /// </summary>
        public Task<ICryptoOrderConfirmationSummaryPO> BuildByParent(ICryptoOrderConfirmationResponse parent) =>
            Task.FromResult<ICryptoOrderConfirmationSummaryPO>(
                new CryptoOrderConfirmationSummaryPO(parent.Market, parent.Direction, parent.OriginalQuantity, parent.TriggerPrice));
    }
}
