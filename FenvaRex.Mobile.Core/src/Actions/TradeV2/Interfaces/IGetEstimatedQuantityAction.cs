using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of GetEstimatedQuantityAction use of it.
    /// </summary>
    public interface IGetEstimatedQuantityAction : IGuardedResultAction<GetEstimatedQuantityActionParam, decimal?>
    {
    }
}
