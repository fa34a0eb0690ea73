using System;
using System.ComponentModel;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Models.Base;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// A market's price change raised as the change of its bid and its offer, for the screens that
    /// follow them by name.
    /// </summary>
    public partial class Market
    {
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (_propertyChanged == null)
                    MarketPriceChanged += OnMarketPriceChangedForProperties;
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
                if (_propertyChanged == null)
                    MarketPriceChanged -= OnMarketPriceChangedForProperties;
            }
        }

        private void OnMarketPriceChangedForProperties(object sender, MarketPriceEventArgs e)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(InstrumentPriceEntity.BidName));
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(InstrumentPriceEntity.OfferName));
        }
    }
}
