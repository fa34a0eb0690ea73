using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// The summary a confirmation shows for a trade that fully or partly closed a position.
    /// </summary>
    public class FullyOrPartialClosedTradeInfoPO : POBase
    {
        public string Instrument { get; set; }

        public Direction Direction { get; set; }

        public string BuyOrSellText { get; set; }

        public string PriceBrand { get; set; }

        public string PnLText { get; set; }

        /// <summary>
        /// The quantity closed and the price it closed at, as the mini confirmation's details read them.
        /// </summary>
        public IFormattedDecimal Quantity { get; set; }

        public IFormattedDecimal Price { get; set; }
    }
}
