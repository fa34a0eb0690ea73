using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// The order ids of the positions a close takes in one go.
    /// </summary>
    public class ClosePositionsPO : IClosePositionsPO
    {
        public IList<long> ClosePositionsList { get; set; } = new List<long>();
    }
}
