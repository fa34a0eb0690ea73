using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Simulated order state pushed by the stream; values go in only through the write-only setters
    /// below and no member of this class reads them back.
    /// </summary>
    public class OrderSimulatedV2DTO
    {
        private int _marketId;

        private OrderDirectionType _orderDirectionId;

        /// <summary>
        /// Nullable, so an update that leaves out quantity, charges or values stores null, not
        /// zero.
        /// </summary>
        private decimal? _quantity;

        private decimal? _commission;

        private decimal? _tax;

        private Guid? _requestId;

        /// <summary>
        /// Non-nullable ids default to 0 when the server omits them, so 0 cannot be told apart from
        /// a missing value.
        /// </summary>
        private int _clientAccountId;

        private int _orderReasonId;

        private string _reasonText;

        private OrderStatus _statusId;

        private Guid? _transactionId;

        private decimal? _triggerPrice;

        private decimal? _totalValue;

        private decimal? _orderValue;

        private decimal? _fxConversion;

        public int MarketId { set { _marketId = value; } }

        public OrderDirectionType OrderDirectionId { set { _orderDirectionId = value; } }

        public decimal? Quantity { set { _quantity = value; } }

        public decimal? Commission { set { _commission = value; } }

        public decimal? Tax { set { _tax = value; } }

        public Guid? RequestId { set { _requestId = value; } }

        public int ClientAccountId { set { _clientAccountId = value; } }

        public int OrderReasonId { set { _orderReasonId = value; } }

        public string ReasonText { set { _reasonText = value; } }

        public OrderStatus StatusId { set { _statusId = value; } }

        public Guid? TransactionId { set { _transactionId = value; } }

        public decimal? TriggerPrice { set { _triggerPrice = value; } }

        public decimal? TotalValue { set { _totalValue = value; } }

        public decimal? OrderValue { set { _orderValue = value; } }

        public decimal? FxConversion { set { _fxConversion = value; } }
    }
}
