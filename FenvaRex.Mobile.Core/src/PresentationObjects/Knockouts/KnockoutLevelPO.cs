/*
 * Represents one knockout price level for a market. Initialize fills it from a market and a
 * formatted level, and takes the rounding, the symbol and the gap to the current ask price from
 * that market. RefineKnockOuts then checks the level against the minimum distances and sets Error
 * and IsValid from the result. The formatted value, selection and validity raise change
 * notifications through SetProperty; the other properties do not. RefineKnockOuts needs Initialize
 * to have run first; otherwise the price falls back to the level's own value and the gap is zero.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts
{
    public class KnockoutLevelPO : POBase, IKnockoutLevelPO
    {
        #region Fields

        private IFormattedDecimal _formattedValue;
        private bool _isSelected;
        private bool _isValid;
        private IMarketPO _market;
        #endregion

        #region Properties

        public IFormattedDecimal FormattedValue
        {
            get => _formattedValue;
            set => SetProperty(ref _formattedValue, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        /// <summary>
        /// Zero while no formatted value is set, so RefineKnockOuts can still compare before
        /// Initialize.
        /// </summary>
        public decimal Value => _formattedValue?.Value ?? 0;

        public decimal? PricePerPoint { get; private set; }

        public bool IsInitialLevel { get; private set; }

        /// <summary>
        /// Null before Initialize; two levels that format to the same text share an Id.
        /// </summary>
        public string Id => _formattedValue?.FormattedValue;

        public IFormattedDecimal PriceDividerFormatted => _formattedValue;

        public int PriceRound { get; set; }

        public string Symbol { get; set; }

        public decimal? KnockoutUpMinDistance { get; set; }

        public decimal? KnockoutDownMinDistance { get; set; }

        public KnockoutLevelError? Error { get; private set; }
        #endregion

        #region Methods

        public IKnockoutLevelPO Initialize(IMarketPO market, IFormattedDecimal formattedLevel, bool isInitialLevel)
        {
            // Set first because Value, used below for PricePerPoint, reads this field.
            FormattedValue = formattedLevel;
            IsInitialLevel = isInitialLevel;
            IsValid = true;
            PriceRound = market.DecimalPlaces;
            Symbol = market.Name;
            // Absolute gap from the ask price to the level, rounded to the market's decimal
            // places: ask 105.237, level 100 and 2 places give 5.24.
            PricePerPoint = Math.Round(Math.Abs(market.CurrentAskPrice - Value), market.DecimalPlaces);
            _market = market;
            return this;
        }

        /// <summary>
        /// A level below the price must lie at least the up distance below it, one above at least the
        /// down distance above it; an unknown distance does not hold a level back.
        /// </summary>
        public void RefineKnockOuts()
        {
            var price = _market?.CurrentAskPrice ?? Value;
            // A C# comparison with a null distance is false, which gives null. With price 100,
            // level 98 and up distance 5, the gap of 2 is under 5, so the result is
            // UpLevelTooClose. A level equal to the price takes the second branch with a gap of 0.
            Error = Value < price
                ? (price - Value < KnockoutUpMinDistance ? KnockoutLevelError.UpLevelTooClose : null)
                : (Value - price < KnockoutDownMinDistance ? KnockoutLevelError.DownLevelTooClose : null);
            // Recomputed on each call, so a level that moves far enough away clears its earlier
            // error.
            IsValid = Error == null;
        }

        /// <summary>
        /// A level holds no POs with handlers of their own, so only its own events are detached.
        /// </summary>
        public void DetachDescendantsHandlers() => DetachEvents();
        #endregion
    }
}
