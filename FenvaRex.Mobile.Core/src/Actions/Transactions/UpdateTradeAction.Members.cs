/*
 * Holds the inputs and the entry point of UpdateTradeAction. Callers can write each public
 * property but only this class can read it. ActionSource and InvocationOrigin are not stored:
 * through the interface they are attached to the action. UpdateOrCloseTradeAsync calls Execute,
 * which calls PerformAction with no arguments. So PerformAction can only work from what was set
 * here, and every input must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using ActionSourceEnum = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using InvocationOriginEnum = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.InvocationOrigin;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class UpdateTradeAction
    {
        /// <summary>
        /// The component the action was started from.
        /// </summary>
        private string ActionOrigin { get; set; }

        /// <summary>
        /// The verb of the gesture that started the action.
        /// </summary>
        private new string InvocationOrigin { get; set; }

        /// <summary>
        /// Public set with private get: callers write these through IUpdateTradeAction before the
        /// run, and only this class reads them.
        /// </summary>
        public bool IsWorkingOrder { private get; set; }

        public bool IsLimitOrder { private get; set; }

        public QuoteChange Quote { private get; set; }

        public bool ShouldShowRequotePrompt { private get; set; }

        public bool IsPendingNotificationOrderChange { private get; set; }

        public bool AreNotificationsEnabled { private get; set; }

        public IList<IOrder> StopOrdersPOs { private get; set; }

        public IList<IOrder> LimitOrdersPOs { private get; set; }

        public List<IPositionPO> RelatedPositionsPOs { private get; set; }

        public IClosePositionsPO ClosePositionsPO { private get; set; }

        public Route Route { private get; set; }

        public Money Liability { private get; set; }

        public TimeSpan? OpenPositionLifecycle { private get; set; }

        public TimeSpan? QuoteDuration { private get; set; }

        public IReadOnlyList<UpdateTradeTransaction> TransactionBehaviour { private get; set; }

        /// <summary>
        /// Explicit implementation, so the setter is reached only through an IUpdateTradeAction
        /// reference and the class gets no public ActionSource of its own.
        /// </summary>
        ActionSourceEnum IUpdateTradeAction.ActionSource
        {
            set => this.AttachActionSource(value);
        }

        /// <summary>
        /// Kept explicit because the class already has a private string InvocationOrigin. The enum
        /// value goes to AttachInvocationOrigin rather than into that property.
        /// </summary>
        InvocationOriginEnum IUpdateTradeAction.InvocationOrigin
        {
            set => this.AttachInvocationOrigin(value);
        }

        /// <summary>
        /// Runs the update on the screen attached as the data context; a failure reaches the caller.
        /// </summary>
        public Task UpdateOrCloseTradeAsync(CancellationToken cancellationToken = default) =>
            Execute(cancellationToken);

        /// <summary>
        /// PerformAction takes no arguments, so it reads the properties set above.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default) =>
            PerformAction();
    }
}
