using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
  /// <summary>
  /// Reflects changes in the state of a quote that is being negotiated within the platform
  /// </summary>
  public class QuoteChange : EventArgs, ICloneable<QuoteChange>, IOriginAware
  {
    private int _marketId;
    private int _orderId;
    private int _quoteId;
    private decimal _bidPrice;
    private decimal _bidAdjust;
    private decimal _offerPrice;
    private decimal _offerAdjust;
    private decimal _quantity;
    private int _currencyId;
    /// <summary>
    /// Stored as the QuoteStatus enum even though the property name ends in Id.
    /// </summary>
    private QuoteStatus _statusId;
    /// <summary>
    /// TypeId and ReasonId are plain ints with no mapping to an enum here.
    /// </summary>
    private int _typeId;
    private DateTime _requestDateTimeUTC;
    private DateTime _approvalDateTimeUTC;
    private int _breathTimeSecs;
    private bool _isOversize;
    private int _reasonId;
    private int _tradingAccountId;
    /// <summary>
    /// Unset fields keep their defaults; the two dates stay DateTime.MinValue until assigned.
    /// </summary>
    private Origin _origin;

    /// <summary>
    /// Nothing is validated on set, so any combination of prices, quantity and status is accepted.
    /// </summary>
    public QuoteChange()
    {
    }

    /// <summary>
    /// Gets or sets the quote id.
    /// </summary>
    /// <value>The quote id.</value>
    public int QuoteId
    {
      get { return _quoteId; }
      set { _quoteId = value; }
    }

    /// <summary>
    /// Gets or sets the order id.
    /// </summary>
    /// <value>The order id.</value>
    public int OrderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }

    /// <summary>
    /// Gets or sets the market id.
    /// </summary>
    /// <value>The market id.</value>
    public int MarketId
    {
      get { return _marketId; }
      set { _marketId = value; }
    }

    /// <summary>
    /// Gets or sets the bid price.
    /// </summary>
    /// <value>The bid price.</value>
    public decimal BidPrice
    {
      get { return _bidPrice; }
      set { _bidPrice = value; }
    }

    /// <summary>
    /// Gets or sets the bid adjust.
    /// </summary>
    /// <value>The bid adjust.</value>
    public decimal BidAdjust
    {
      // Adjust values are held apart from the prices and are never combined with them in this
      // class.
      get { return _bidAdjust; }
      set { _bidAdjust = value; }
    }

    /// <summary>
    /// Gets or sets the offer price.
    /// </summary>
    /// <value>The offer price.</value>
    public decimal OfferPrice
    {
      get { return _offerPrice; }
      set { _offerPrice = value; }
    }

    /// <summary>
    /// Gets or sets the offer adjust.
    /// </summary>
    /// <value>The offer adjust.</value>
    public decimal OfferAdjust
    {
      get { return _offerAdjust; }
      set { _offerAdjust = value; }
    }

    /// <summary>
    /// Gets or sets the quantity.
    /// </summary>
    /// <value>The quantity.</value>
    public decimal Quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }

    /// <summary>
    /// Gets or sets the currency id.
    /// </summary>
    /// <value>The currency id.</value>
    public int CurrencyId
    {
      get { return _currencyId; }
      set { _currencyId = value; }
    }

    /// <summary>
    /// Gets or sets the status id.
    /// </summary>
    /// <value>The status id.</value>
    public QuoteStatus StatusId
    {
      get { return _statusId; }
      set { _statusId = value; }
    }

    /// <summary>
    /// Gets or sets the type id.
    /// </summary>
    /// <value>The type id.</value>
    public int TypeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }

    /// <summary>
    /// Gets or sets the request date time UTC.
    /// </summary>
    /// <value>The request date time UTC.</value>
    public DateTime RequestDateTimeUTC
    {
      // The name marks these as UTC, but the setter does not check or convert DateTimeKind.
      get { return _requestDateTimeUTC; }
      set { _requestDateTimeUTC = value; }
    }

    /// <summary>
    /// Gets or sets the approval date time UTC.
    /// </summary>
    /// <value>The approval date time UTC.</value>
    public DateTime ApprovalDateTimeUTC
    {
      get { return _approvalDateTimeUTC; }
      set { _approvalDateTimeUTC = value; }
    }

    /// <summary>
    /// Gets or sets the breath time in seconds.
    /// </summary>
    /// <value>The breath time in seconds.</value>
    public int BreathTimeSecs
    {
      // Stored as whole seconds in an int; no range check, so negative values are accepted.
      get { return _breathTimeSecs; }
      set { _breathTimeSecs = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is oversize.
    /// </summary>
    /// <value><c>true</c> if this instance is oversize; otherwise, <c>false</c>.</value>
    public bool IsOversize
    {
      get { return _isOversize; }
      set { _isOversize = value; }
    }

    /// <summary>
    /// Gets or sets the requote reason ID.
    /// </summary>
    /// <value>The requote reason ID.</value>
    public int ReasonId
    {
      get { return _reasonId; }
      set { _reasonId = value; }
    }

    /// <summary>
    /// Gets or sets the trading account id.
    /// </summary>
    /// <value>The trading account id.</value>
    public int TradingAccountId
    {
      get { return _tradingAccountId; }
      set { _tradingAccountId = value; }
    }
    public Origin Origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
  
        public QuoteChange Clone() => (QuoteChange)MemberwiseClone();
    }
}
