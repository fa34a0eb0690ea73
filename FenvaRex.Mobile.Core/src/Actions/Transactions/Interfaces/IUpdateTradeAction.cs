/*
 * Declares the guarded action that uses the position details view model as its data context. It
 * also declares write-only inputs that describe the trade being edited: its orders, quote, route,
 * liability and timings. UpdateOrCloseTradeAsync runs the action.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of UpdateTradeAction use of it.
    /// </summary>
    public interface IUpdateTradeAction : IGuardedDataContextAction<IPositionDetailsViewModel>
    {
        /// <summary>
        /// UpdateTradeAction implements these two setters explicitly. It attaches the value to the
        /// action instead of storing it in a property.
        /// </summary>
        ActionSource ActionSource { set; }

        InvocationOrigin InvocationOrigin { set; }

        bool IsWorkingOrder { set; }

        bool IsLimitOrder { set; }

        QuoteChange Quote { set; }

        bool ShouldShowRequotePrompt { set; }

        bool IsPendingNotificationOrderChange { set; }

        bool AreNotificationsEnabled { set; }

        IList<IOrder> StopOrdersPOs { set; }

        IList<IOrder> LimitOrdersPOs { set; }

        List<IPositionPO> RelatedPositionsPOs { set; }

        IClosePositionsPO ClosePositionsPO { set; }

        Route Route { set; }

        Money Liability { set; }

        TimeSpan? OpenPositionLifecycle { set; }

        TimeSpan? QuoteDuration { set; }

        /// <summary>
        /// Typed as a read-only list, so the action cannot add to or change the caller's list
        /// through this member.
        /// </summary>
        IReadOnlyList<UpdateTradeTransaction> TransactionBehaviour { set; }

        /// <summary>
        /// Sends the edits set on this action, or closes the trade.
        /// </summary>
        Task UpdateOrCloseTradeAsync(CancellationToken cancellationToken = default);
    }
}
