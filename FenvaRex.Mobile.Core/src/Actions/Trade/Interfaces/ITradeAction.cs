using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of TradeAction use of it.
    /// </summary>
    public interface ITradeAction : IGuardedAction<ITradeParameters>
    {
        InvocationOrigin InvocationOrigin { set; }

        /// <summary>
        /// Places the trade of the ticket this action's command is attached to.
        /// </summary>
        Task<ITradeResponse> ExecuteAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// After a trade placed while the ticket's last price update failed: drops the ticket's quote and that failure.
        /// </summary>
        Task RevertToOfferAndHandleLastUpdateExceptionAsync();
    }
}
