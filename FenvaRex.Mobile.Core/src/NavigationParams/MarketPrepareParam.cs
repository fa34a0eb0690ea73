/*
 * Describes how a markets screen is prepared: which markets to display, plus an optional title, id
 * and nesting flag. All fields are read-only, so the values fixed at construction are what every
 * reader sees.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class MarketPrepareParam : IMarketPrepareParam
    {
        private readonly DisplayMarkets _displayMarkets;
        private readonly string         _marketTitle;
        private readonly int            _id;
        private readonly bool           _isNested;

        /// <summary>
        /// Only displayMarkets is required; passing it alone gives MarketTitle "", Id 0 and
        /// IsNested false, and an explicit null title is stored unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPrepareParam(DisplayMarkets displayMarkets, string marketTitle = "", int id = 0, bool isNested = false)
        {
            _displayMarkets = displayMarkets;
            _marketTitle    = marketTitle;
            _id             = id;
            _isNested       = isNested;
        }

        public DisplayMarkets DisplayMarkets { [MethodImpl(MethodImplOptions.NoInlining)] get => _displayMarkets; }

        public string MarketTitle { [MethodImpl(MethodImplOptions.NoInlining)] get => _marketTitle; }

        public int Id { [MethodImpl(MethodImplOptions.NoInlining)] get => _id; }

        public bool IsNested { [MethodImpl(MethodImplOptions.NoInlining)] get => _isNested; }
    }
}
