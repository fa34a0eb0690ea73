using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces
{
    /// <summary>
    /// One knockout level of a market's list; IsSelected marks the chosen one.
    /// </summary>
    public interface IKnockoutLevelPO : IPOBase
    {
        IFormattedDecimal FormattedValue { get; set; }

        bool IsSelected { get; set; }

        bool IsValid { get; set; }

        /// <summary>
        /// The level's price.
        /// </summary>
        decimal Value { get; }

        /// <summary>
        /// What one point of the position costs at this level: its distance from the market's price.
        /// </summary>
        decimal? PricePerPoint { get; }

        /// <summary>
        /// The level nearest the price, picked when nothing else is.
        /// </summary>
        bool IsInitialLevel { get; }

        /// <summary>
        /// Sets the level on the market; returns this level.
        /// </summary>
        /// <summary>
        /// The level as text: null until the level has a value.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The level's value at its precision.
        /// </summary>
        IFormattedDecimal PriceDividerFormatted { get; }

        /// <summary>
        /// The precision the level is shown at.
        /// </summary>
        int PriceRound { get; set; }

        /// <summary>
        /// The name of the level's market.
        /// </summary>
        string Symbol { get; set; }

        IKnockoutLevelPO Initialize(IMarketPO market, IFormattedDecimal formattedLevel, bool isInitialLevel);

        /// <summary>
        /// The least distance below the price a level may lie at (the market's own minimum knockout distance).
        /// </summary>
        decimal? KnockoutUpMinDistance { get; set; }

        /// <summary>
        /// The least distance above the price a level may lie at (the paired market's minimum knockout distance).
        /// </summary>
        decimal? KnockoutDownMinDistance { get; set; }

        /// <summary>
        /// Why the level cannot be traded; none when it can.
        /// </summary>
        KnockoutLevelError? Error { get; }

        /// <summary>
        /// Checks the level against the minimum distances from the market's current price.
        /// </summary>
        void RefineKnockOuts();

        /// <summary>
        /// Detaches the handlers of the POs the level holds (and its own).
        /// </summary>
        void DetachDescendantsHandlers();
    }
}
