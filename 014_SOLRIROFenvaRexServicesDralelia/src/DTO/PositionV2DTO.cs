using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Open position pushed by the stream; values are held in private fields and no getter exposes
    /// them.
    /// </summary>
    public class PositionV2DTO
    {
        private int _marketId;

        private string _marketName;

        private OrderDirectionType _directionId;

        private decimal? _quantity;

        private int _currencyId;

        private decimal? _originalPrice;

        private long _positionId;

        /// <summary>
        /// Nullable, so a position sent without an open date keeps null instead of
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _dateOpenedUtc;

        /// <summary>
        /// A bool that stays false when the field is not sent.
        /// </summary>
        private bool _corporateAction;

        private int _clientAccountId;

        public int MarketId { set { _marketId = value; } }
        public string MarketName { set { _marketName = value; } }
        public OrderDirectionType DirectionId { set { _directionId = value; } }
        public decimal? Quantity { set { _quantity = value; } }
        public int CurrencyId { set { _currencyId = value; } }
        public decimal? OriginalPrice { set { _originalPrice = value; } }
        public long PositionId { set { _positionId = value; } }
        public DateTime? DateOpenedUtc { set { _dateOpenedUtc = value; } }
        public bool CorporateAction { set { _corporateAction = value; } }
        public int ClientAccountId { set { _clientAccountId = value; } }
    }
}
