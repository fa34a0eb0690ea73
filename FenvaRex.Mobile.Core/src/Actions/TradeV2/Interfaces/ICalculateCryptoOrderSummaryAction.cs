using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of CalculateCryptoOrderSummaryAction use of it.
    /// </summary>
    public interface ICalculateCryptoOrderSummaryAction : IGuardedResultAction<ICalculateCryptoOrderSummaryV2ActionParameter, ICryptoOrderSummaryV2>
    {
    }
}
