/*
 * Settable state for the trade screen: whether it is lurking now and was before, the user's
 * markets, and whether default order flags are made.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class TradeViewModel
    {
        public bool IsApplicationLurking { get; set; }
        public bool WasApplicationLurking { get; set; }
        public IList<IMarket> CurrentUserMarkets { get; set; }
        public bool AreDefaultOrderFlagsMade { get; set; }
    }
}
