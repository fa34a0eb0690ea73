/*
 * Carries a MarketPrice as event data; the value is set once in the constructor and exposed
 * read-only.
 */
using System;
using FenvaRex.Domain.Values;

namespace FenvaRex.Domain.EventArguments
{
    public class MarketPriceEventArgs : EventArgs
    {
        private readonly MarketPrice _marketPrice;

        public MarketPriceEventArgs(MarketPrice marketPrice)
        {
            _marketPrice = marketPrice;
        }

        public MarketPrice MarketPrice
        {
            get { return _marketPrice; }
        }
    }
}
