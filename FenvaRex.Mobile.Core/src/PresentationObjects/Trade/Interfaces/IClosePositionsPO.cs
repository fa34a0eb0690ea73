using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces
{
    /// <summary>
    /// The positions a close takes in one go.
    /// </summary>
    public interface IClosePositionsPO
    {
        IList<long> ClosePositionsList { get; set; }
    }
}
