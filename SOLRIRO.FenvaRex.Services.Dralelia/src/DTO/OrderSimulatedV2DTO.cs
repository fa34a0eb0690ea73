/*
 * Carries the figures of a simulated order as plain state with no logic, and nothing checks that
 * the amounts agree with one another. The monetary amounts, the trigger price and the two Guid
 * identifiers are nullable, so null can mark a value that was never supplied. The market, client
 * account and reason identifiers are plain ints, so they read 0 when never set.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Simulated order state pushed by the stream; every property reads and writes its private field
    /// unchanged.
    /// </summary>
    public class OrderSimulatedV2DTO
    {
        /// <summary>
        /// Plain int, so an unassigned market reads 0 and this class can't tell that from a real 0.
        /// </summary>
        private int _marketId;

        private OrderDirectionType _orderDirectionId;

        private decimal? _quantity;

        private decimal? _commission;

        private decimal? _tax;

        private Guid? _requestId;

        private int _clientAccountId;

        private int _orderReasonId;

        /// <summary>
        /// Null until assigned, and the setter stores whatever string it gets, empty or null
        /// included.
        /// </summary>
        private string _reasonText;

        private OrderStatus _statusId;

        private Guid? _transactionId;

        /// <summary>
        /// Nullable like the other amounts below, and there is no order id field, so the only links
        /// this object carries are the request and transaction Guids.
        /// </summary>
        private decimal? _triggerPrice;

        private decimal? _totalValue;

        private decimal? _orderValue;

        private decimal? _fxConversion;

        public int MarketId { get { return _marketId; } set { _marketId = value; } }

        public OrderDirectionType OrderDirectionId { get { return _orderDirectionId; } set { _orderDirectionId = value; } }

        public decimal? Quantity { get { return _quantity; } set { _quantity = value; } }

        public decimal? Commission { get { return _commission; } set { _commission = value; } }

        public decimal? Tax { get { return _tax; } set { _tax = value; } }

        public Guid? RequestId { get { return _requestId; } set { _requestId = value; } }

        public int ClientAccountId { get { return _clientAccountId; } set { _clientAccountId = value; } }

        public int OrderReasonId { get { return _orderReasonId; } set { _orderReasonId = value; } }

        public string ReasonText { get { return _reasonText; } set { _reasonText = value; } }

        public OrderStatus StatusId { get { return _statusId; } set { _statusId = value; } }

        public Guid? TransactionId { get { return _transactionId; } set { _transactionId = value; } }

        public decimal? TriggerPrice { get { return _triggerPrice; } set { _triggerPrice = value; } }

        public decimal? TotalValue { get { return _totalValue; } set { _totalValue = value; } }

        public decimal? OrderValue { get { return _orderValue; } set { _orderValue = value; } }

        public decimal? FxConversion { get { return _fxConversion; } set { _fxConversion = value; } }
    }
}
