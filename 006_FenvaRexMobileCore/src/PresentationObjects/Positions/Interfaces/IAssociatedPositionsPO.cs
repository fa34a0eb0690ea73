using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// The open positions already held on a market, summed up.
    /// </summary>
    public interface IAssociatedPositionsPO : IPOBase
    {
        IFormattedDecimal AssociatedQuantity { get; set; }

        /// <summary>
        /// The position the ticket adds to or closes; null when none is picked.
        /// </summary>
        AssociatedPositionPO SelectedPosition { get; set; }
    }
}
