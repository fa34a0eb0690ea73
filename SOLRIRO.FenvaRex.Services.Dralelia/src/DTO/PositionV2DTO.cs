/*
 * Holds one position as plain mutable values keyed by the long PositionId, with market, direction,
 * currency and client account stored beside it and no calculation over any of them.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Open position pushed by the stream; each property reads and writes its private field.
    /// </summary>
    public class PositionV2DTO
    {
        private int _marketId;

        private string _marketName;

        private OrderDirectionType _directionId;

        /// <summary>
        /// Quantity and OriginalPrice are nullable, so a missing size or price stays null instead
        /// of reading 0, and no value here is computed from them.
        /// </summary>
        private decimal? _quantity;

        private int _currencyId;

        private decimal? _originalPrice;

        private long _positionId;

        /// <summary>
        /// Null when no opening time was supplied; a set value keeps its own DateTimeKind.
        /// </summary>
        private DateTime? _dateOpenedUtc;

        /// <summary>
        /// A plain bool, so it reads false when never set and this class can't tell that from a
        /// false that was sent.
        /// </summary>
        private bool _corporateAction;

        private int _clientAccountId;

        public int MarketId { get { return _marketId; } set { _marketId = value; } }
        public string MarketName { get { return _marketName; } set { _marketName = value; } }
        public OrderDirectionType DirectionId { get { return _directionId; } set { _directionId = value; } }
        public decimal? Quantity { get { return _quantity; } set { _quantity = value; } }
        public int CurrencyId { get { return _currencyId; } set { _currencyId = value; } }
        public decimal? OriginalPrice { get { return _originalPrice; } set { _originalPrice = value; } }
        public long PositionId { get { return _positionId; } set { _positionId = value; } }
        public DateTime? DateOpenedUtc { get { return _dateOpenedUtc; } set { _dateOpenedUtc = value; } }
        public bool CorporateAction { get { return _corporateAction; } set { _corporateAction = value; } }
        public int ClientAccountId { get { return _clientAccountId; } set { _clientAccountId = value; } }
    }
}
