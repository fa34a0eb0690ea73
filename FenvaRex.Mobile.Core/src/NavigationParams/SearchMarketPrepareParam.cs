/*
 * Carries what a market search screen is opened with: its state, the text to search for and why it
 * was opened.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Navigation input of the market search.
    /// </summary>
    public class SearchMarketPrepareParam : ISearchMarketPrepareParam
    {
        public SearchMarketState StateParam { get; set; }

        public string SearchText { get; set; }

        /// <summary>
        /// Marks a search opened to create a price alert; false when not set.
        /// </summary>
        public bool IsForPriceAlertCreation { get; set; }
    }
}
