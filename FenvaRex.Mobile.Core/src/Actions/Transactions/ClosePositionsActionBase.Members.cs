using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Models.Trade;
using SOLRIRO.Common;
using ActionSourceEnum = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using InvocationOriginEnum = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.InvocationOrigin;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public abstract partial class ClosePositionsActionBase<TClosePositionResponse>
    {
        /// <summary>
        /// Tells which trading account a market's close is booked against.
        /// </summary>
        protected readonly ITradingAccountsService TradingAccountsService;

        /// <summary>
        /// The positions the next close closes.
        /// </summary>
        public ClosePositionsParameter ClosePositionsParameter { get; set; }

        /// <summary>
        /// The positions related to the closed one, as the screen shows them.
        /// </summary>
        public IList<IPosition> PositionPos { protected get; set; }

        public Route Route { protected get; set; }

        ActionSourceEnum IClosePositionsActionBase<TClosePositionResponse>.ActionSource
        {
            set => this.AttachActionSource(value);
        }

        InvocationOriginEnum IClosePositionsActionBase<TClosePositionResponse>.InvocationOrigin
        {
            set => this.AttachInvocationOrigin(value);
        }

        /// <summary>
        /// The price the close goes at, with the quote accepted for it.
        /// </summary>
        protected (PriceChange Price, QuoteChange Quote) PriceForTrade => (ClosePositionsParameter.Price, ClosePositionsParameter.Quote);

        /// <summary>
        /// Closes the positions set on the action; the response, or the failure the close met (its handlers have shown it).
        /// </summary>
        protected async Task<Result<TClosePositionResponse>> CloseAsync(CancellationToken cancellationToken)
        {
            try
            {
                var response = await ExecuteGuarded(ClosePositionsParameter, cancellationToken);
                return response == null
                    ? Result<TClosePositionResponse>.Invalid(new InvalidOperationException($"{GetType().Name} closed nothing"))
                    : Result<TClosePositionResponse>.Valid(response);
            }
            catch (Exception exception)
            {
                return Result<TClosePositionResponse>.Invalid(exception);
            }
        }
    }
}
