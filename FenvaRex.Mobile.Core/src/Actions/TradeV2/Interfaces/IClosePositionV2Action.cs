using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of ClosePositionV2Action use of it.
    /// </summary>
    public interface IClosePositionV2Action : IGuardedResultAction<IPosition, bool>
    {
    }
}
