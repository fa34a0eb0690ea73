using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of UpdateTradeAction use of it.
    /// </summary>
    public interface IUpdateTradeAction : IGuardedDataContextAction<IPositionDetailsViewModel>
    {
        ActionSource ActionSource { set; }

        InvocationOrigin InvocationOrigin { set; }

        bool IsWorkingOrder { set; }

        bool IsLimitOrder { set; }

        QuoteChange Quote { set; }

        bool ShouldShowRequotePrompt { set; }

        bool IsPendingNotificationOrderChange { set; }

        bool AreNotificationsEnabled { set; }

        /// <summary>
        /// Sends the edits set on this action, or closes the trade.
        /// </summary>
        Task UpdateOrCloseTradeAsync(CancellationToken cancellationToken = default);
    }
}
