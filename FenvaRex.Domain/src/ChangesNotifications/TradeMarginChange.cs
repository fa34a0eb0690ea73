using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
  public class TradeMarginChange : EventArgs, ICloneable<TradeMarginChange>, ISnapshot, IOriginAware
  {
    private int _clientAccountId;
    /// <summary>
    /// DirectionId and MarketTypeId are plain ints, not enums.
    /// </summary>
    private int _directionId;
    /// <summary>
    /// Converted amounts and their currency id and ISO code are separate fields, and the setters do
    /// not keep them consistent.
    /// </summary>
    private decimal _marginRequirementConverted;
    private int _marginRequirementConvertedCurrencyId;
    private string _marginRequirementConvertedCurrencyISOCode;
    private int _marketId;
    private int _marketTypeId;
    private decimal _multiplier;
    private int _orderId;
    private decimal _oteConverted;
    private int _oteConvertedCurrencyId;
    private string _oteConvertedCurrencyISOCode;
    /// <summary>
    /// PriceCalculatedAt and PriceTakenAt are independent values with no check that ties them
    /// together.
    /// </summary>
    private decimal _priceCalculatedAt;
    private decimal _priceTakenAt;
    private decimal _quantity;
    private Origin _origin;

    /// <summary>
    /// Nothing is validated, so a zero multiplier or quantity is stored as given.
    /// </summary>
    public TradeMarginChange()
    {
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
    /// Gets or sets the direction id.
    /// </summary>
    /// <value>The direction id.</value>
    public int DirectionId
    {
      get { return _directionId; }
      set { _directionId = value; }
    }

    /// <summary>
    /// Gets or sets the margin requirement.
    /// </summary>
    /// <value>The margin requirement.</value>
    public decimal MarginRequirementConverted
    {
      get { return _marginRequirementConverted; }
      set { _marginRequirementConverted = value; }
    }

    /// <summary>
    /// Gets or sets the margin requirement converted currency id.
    /// </summary>
    /// <value>The margin requirement converted currency id.</value>
    public int MarginRequirementConvertedCurrencyId
    {
      get { return _marginRequirementConvertedCurrencyId; }
      set { _marginRequirementConvertedCurrencyId = value; }
    }

    /// <summary>
    /// Gets or sets the margin requirement converted currency ISO code.
    /// </summary>
    /// <value>The margin requirement converted currency ISO code.</value>
    public string MarginRequirementConvertedCurrencyISOCode
    {
      get { return _marginRequirementConvertedCurrencyISOCode; }
      set { _marginRequirementConvertedCurrencyISOCode = value; }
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
    /// Gets or sets the market type id.
    /// </summary>
    /// <value>The market type id.</value>
    public int MarketTypeId
    {
      get { return _marketTypeId; }
      set { _marketTypeId = value; }
    }

    /// <summary>
    /// Gets or sets the multiplier.
    /// </summary>
    /// <value>The multiplier.</value>
    public decimal Multiplier
    {
      get { return _multiplier; }
      set { _multiplier = value; }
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
    /// Gets or sets the OTE converted.
    /// </summary>
    /// <value>The OTE converted.</value>
    public decimal OTEConverted
    {
      get { return _oteConverted; }
      set { _oteConverted = value; }
    }

    /// <summary>
    /// Gets or sets the OTE converted currency id.
    /// </summary>
    /// <value>The OTE converted currency id.</value>
    public int OTEConvertedCurrencyId
    {
      get { return _oteConvertedCurrencyId; }
      set { _oteConvertedCurrencyId = value; }
    }

    /// <summary>
    /// Gets or sets the OTE converted currency ISO code.
    /// </summary>
    /// <value>The OTE converted currency ISO code.</value>
    public string OTEConvertedCurrencyISOCode
    {
      get { return _oteConvertedCurrencyISOCode; }
      set { _oteConvertedCurrencyISOCode = value; }
    }

    /// <summary>
    /// Gets or sets the price calculated at.
    /// </summary>
    /// <value>The price calculated at.</value>
    public decimal PriceCalculatedAt
    {
      get { return _priceCalculatedAt; }
      set { _priceCalculatedAt = value; }
    }

    /// <summary>
    /// Gets or sets the price taken at.
    /// </summary>
    /// <value>The price taken at.</value>
    public decimal PriceTakenAt
    {
      get { return _priceTakenAt; }
      set { _priceTakenAt = value; }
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
    public Origin Origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
	/// <summary>
	/// Get-only with no initializer, so it always returns false.
	/// </summary>
	public bool ShouldKeepSnapshotAlive { get; }

  
        public TradeMarginChange Clone() => (TradeMarginChange)MemberwiseClone();
    }
}
