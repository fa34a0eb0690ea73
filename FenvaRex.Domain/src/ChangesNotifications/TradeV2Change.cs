using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.ChangesNotifications
{
  /// <summary>
  /// An MTS token "bundle" containing the position (and other information) to be updated when a client's classic position is closed.
  /// </summary>
  public class TradeV2Change : EventArgs, ICloneable<TradeV2Change>, ISnapshot, IOriginAware
  {
    private int _marketId;
    private string _marketName;
    /// <summary>
    /// Nullable fields stay null until set, so a fill may arrive without a time, request id,
    /// quantity, price, tax or commission.
    /// </summary>
    private DateTime? _tradeDateTimeUtc;
    private Guid? _requestId;
    private int _clientAccountId;
    private long _positionId;
    private decimal? _fillQuantity;
    /// <summary>
    /// Fully qualified so this PositionDirection is told apart from any same-named type in the
    /// imported namespaces.
    /// </summary>
    private FenvaRex.Domain.Enums.PositionDirection _positionDirectionId;
    private int _currencyId;
    private decimal? _fillPrice;
    private decimal? _tax;
    private decimal? _commission;
    /// <summary>
    /// Unlike the nullable fill fields, this always has a value and defaults to the enum's zero
    /// member.
    /// </summary>
    private FillPositionActionType _fillActionType;
    private Origin _origin;

    public TradeV2Change()
    {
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
    /// Gets or sets the name of the market.
    /// </summary>
    /// <value>The name of the market.</value>
    public string MarketName
    {
      get { return _marketName; }
      set { _marketName = value; }
    }

    /// <summary>
    /// Gets or sets the trade date time UTC.
    /// </summary>
    /// <value>The trade date time UTC.</value>
    public DateTime? TradeDateTimeUtc
    {
      get { return _tradeDateTimeUtc; }
      set { _tradeDateTimeUtc = value; }
    }

    /// <summary>
    /// Gets or sets the request id.
    /// </summary>
    /// <value>The request id.</value>
    public Guid? RequestId
    {
      get { return _requestId; }
      set { _requestId = value; }
    }

    /// <summary>
    /// Gets or sets the client account id.
    /// </summary>
    /// <value>The client account id.</value>
    public int ClientAccountId
    {
      get { return _clientAccountId; }
      set { _clientAccountId = value; }
    }

    /// <summary>
    /// Gets or sets the position id.
    /// </summary>
    /// <value>The position id.</value>
    public long PositionId
    {
      get { return _positionId; }
      set { _positionId = value; }
    }

    /// <summary>
    /// Gets or sets the fill quantity.
    /// </summary>
    /// <value>The fill quantity.</value>
    public decimal? FillQuantity
    {
      get { return _fillQuantity; }
      set { _fillQuantity = value; }
    }

    /// <summary>
    /// Gets or sets the position direction id.
    /// </summary>
    /// <value>The position direction id.</value>
    public FenvaRex.Domain.Enums.PositionDirection PositionDirectionId
    {
      get { return _positionDirectionId; }
      set { _positionDirectionId = value; }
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
    /// Gets or sets the fill price.
    /// </summary>
    /// <value>The fill price.</value>
    public decimal? FillPrice
    {
      get { return _fillPrice; }
      set { _fillPrice = value; }
    }

    /// <summary>
    /// Gets or sets the tax.
    /// </summary>
    /// <value>The tax.</value>
    public decimal? Tax
    {
      get { return _tax; }
      set { _tax = value; }
    }

    /// <summary>
    /// Gets or sets the commission.
    /// </summary>
    /// <value>The commission.</value>
    public decimal? Commission
    {
      get { return _commission; }
      set { _commission = value; }
    }

    /// <summary>
    /// Gets or sets the fill action type (i.e. does the fill increase or decrease a position).
    /// </summary>
    /// <value>The fill action type.</value>
    public FillPositionActionType FillActionType
    {
      get { return _fillActionType; }
      set { _fillActionType = value; }
    }
    public Origin Origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
	/// <summary>
	/// Get-only with no initializer, so it is always false.
	/// </summary>
	public bool ShouldKeepSnapshotAlive { get; }

  
        public TradeV2Change Clone() => (TradeV2Change)MemberwiseClone();
    }
}
