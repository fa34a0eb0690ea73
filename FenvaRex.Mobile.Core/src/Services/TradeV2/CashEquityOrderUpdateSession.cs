/*
 * Holds the editable values of one cash equity order update: the existing order's id, market name,
 * direction, quantity and trigger price. Each property reads and writes its backing field directly
 * with no validation, so nulls and any decimal are stored as given.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class CashEquityOrderUpdateSession
    {
        private long? _existingOrderId;
        private string _marketName;
        private Direction _direction;
        private decimal? _quantity;
        private decimal? _triggerPrice;

        public long? ExistingOrderId
        {
            get => _existingOrderId;
            set => _existingOrderId = value;
        }

        public string MarketName
        {
            get => _marketName;
            set => _marketName = value;
        }

        public Direction Direction
        {
            get => _direction;
            set => _direction = value;
        }

        public decimal? Quantity
        {
            get => _quantity;
            set => _quantity = value;
        }

        public decimal? TriggerPrice
        {
            get => _triggerPrice;
            set => _triggerPrice = value;
        }
    }
}
