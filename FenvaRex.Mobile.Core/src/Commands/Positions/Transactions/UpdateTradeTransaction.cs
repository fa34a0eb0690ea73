using System.Collections.Generic;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// The update of a position's trade from its details: the stop and limit orders and the related
    /// positions it had when the screen attached, so the update can tell them from the edited ones.
    /// </summary>
    public class UpdateTradeTransaction : NavigationTransaction
    {
        public List<long> OldStopOrderIds { get; set; }

        public List<long> OldLimitOrderIds { get; set; }

        public List<IPositionPO> OldPositionsPO { get; set; }
    }
}
