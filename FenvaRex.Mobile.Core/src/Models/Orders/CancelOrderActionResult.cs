/*
 * Reports the outcome of cancelling an order, either as the trade order itself or as success and
 * dialog-cancelled flags.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Orders
{
    public class CancelOrderActionResult
    {
        private readonly bool _isSuccessful;
        private readonly bool _isDialogCancelled;
        private readonly ITradeOrder _tradeOrder;

        /// <summary>
        /// With this constructor both flags stay false.
        /// </summary>
        public CancelOrderActionResult(ITradeOrder tradeOrder)
        {
            _tradeOrder = tradeOrder;
        }

        /// <summary>
        /// With this constructor TradeOrder stays null.
        /// </summary>
        public CancelOrderActionResult(bool isSuccessful, bool isDialogCancelled)
        {
            _isSuccessful = isSuccessful;
            _isDialogCancelled = isDialogCancelled;
        }

        public bool IsSuccessful => _isSuccessful;

        public bool IsDialogCancelled => _isDialogCancelled;

        public ITradeOrder TradeOrder => _tradeOrder;
    }
}
