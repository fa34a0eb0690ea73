/*
 * Extends the close-position response with an order placement status and a reason text. Both
 * properties are write-only: values can be assigned to the private fields but never read back
 * through this class.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Responses
{
    public class CloseCryptoPositionResponse : ClosePositionResponse
    {
        private PlaceOrderStatus _placeOrderStatus;
        private string _reason;

        public PlaceOrderStatus PlaceOrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _placeOrderStatus = value;
        }
        public string Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _reason = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseCryptoPositionResponse()
        {
        }
    }
}
