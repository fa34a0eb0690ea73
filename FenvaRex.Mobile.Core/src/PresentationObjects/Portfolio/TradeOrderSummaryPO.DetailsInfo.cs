/*
 * Adds a settable slot for the transaction's result details; this part only stores it.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public partial class TradeOrderSummaryPO
    {
        public ITransactionResultDetailsInfoPOBase DetailsInfo { get; set; }
    }
}
