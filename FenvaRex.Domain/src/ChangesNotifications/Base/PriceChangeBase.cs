using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.ChangesNotifications.Base
{
  /// <summary>
  /// Base for changes carrying the current market prices.
  /// </summary>
  public class PriceChangeBase : EventArgs, IPriceChangeBase, IOriginAware
  {
    /// <summary>
    /// The property the change is about; null means all of them.
    /// </summary>
    public string PropertyName { get; set; }

    /// <summary>
    /// The three price fields are references and stay null until set, so readers must allow for
    /// null.
    /// </summary>
    private IFormattedDecimal _currentPrice;
    private IFormattedDecimal _marketBuyPrice;
    private IFormattedDecimal _marketSellPrice;
    private ValueMoved _priceMoved;
    private Origin _origin;

    public PriceChangeBase()
    {
    }

    /// <summary>
    /// Gets or sets the current price.
    /// </summary>
    /// <value>The current price.</value>
    public IFormattedDecimal CurrentPrice
    {
      get { return _currentPrice; }
      set { _currentPrice = value; }
    }

    /// <summary>
    /// Gets or sets the market buy price.
    /// </summary>
    /// <value>The market buy price.</value>
    public IFormattedDecimal MarketBuyPrice
    {
      get { return _marketBuyPrice; }
      set { _marketBuyPrice = value; }
    }

    /// <summary>
    /// Gets or sets the market sell price.
    /// </summary>
    /// <value>The market sell price.</value>
    public IFormattedDecimal MarketSellPrice
    {
      get { return _marketSellPrice; }
      set { _marketSellPrice = value; }
    }

    /// <summary>
    /// Gets or sets how the price moved.
    /// </summary>
    /// <value>The price movement.</value>
    public ValueMoved PriceMoved
    {
      // PriceMoved is set by the caller and is not derived from the prices held here.
      get { return _priceMoved; }
      set { _priceMoved = value; }
    }

    public Origin Origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
  }
}
