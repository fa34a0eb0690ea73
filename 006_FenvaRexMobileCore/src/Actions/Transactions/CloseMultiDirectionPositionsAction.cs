using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Trade;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using MapsterMapper;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for closing mixed direction trading positions
    /// </summary>
    public partial class CloseMultiDirectionPositionsAction : ClosePositionsActionBase<MultiDirectionClosePositionResponse>, ICloseMultiDirectionPositionsAction
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="positionRepository">Repo for getting positions required</param>
        /// <param name="closePositionRequestFactory">Close position request factory</param>
        /// <param name="userRepository">User Repository</param>
        /// <param name="priceWithQuoteCalculator">Get the price and quote</param>
        /// <param name="mapper">Mapper</param>
        /// <param name="tradingAccountsService">Tells the trading account a market's close is booked against</param>
        public CloseMultiDirectionPositionsAction(IPositionRepository positionRepository, IClosePositionRequestFactory closePositionRequestFactory, IUserRepository userRepository, IPriceWithQuoteCalculator priceWithQuoteCalculator, IMapper mapper, ITradingAccountsService tradingAccountsService)
            : base(positionRepository, closePositionRequestFactory, userRepository, priceWithQuoteCalculator, mapper, tradingAccountsService)
        {
        }

        /// <summary>
        /// Close both sell and buy positions
        /// </summary>
        [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
        [PerformanceKPIAnalyticsCollector(AnalyticsEvents.CfdAndSpreadBetClose, parameterIndexForKpiIdAttached: 0)]
        protected override async Task<MultiDirectionClosePositionResponse> Execute(ClosePositionsParameter parameter, CancellationToken cancellationToken = default)
        {
            // The same response instance is passed to GetPositionsData so a failure reason set
            // there is the one returned.
            var response = new MultiDirectionClosePositionResponse();
            var (positionsToClose, basePositions, errorResponse) = GetPositionsData(parameter, response);
            // GetPositionsData returns a non-null error response only on failure; otherwise the
            // tuple carries default and execution continues.
            if (errorResponse is MultiDirectionClosePositionResponse failResponseWithReason)
                return failResponseWithReason;
            // Only positions of the net position close here.
            positionsToClose = CancelOutAssetsPositions(positionsToClose, basePositions);

            // Each side is grouped by asset id separately, so one sell and one buy close request
            // can be built independently.
            var sellDictionaryForClosing = BuildDictionaryForClosing(Direction.Sell, positionsToClose);
            var buyDictionaryForClosing = BuildDictionaryForClosing(Direction.Buy, positionsToClose);

            // Each call sends at most one close request, for the first asset group with entries
            // (the buys close with a sell order, the sells with a buy one); an empty side yields a
            // completed task with a null order.
            var sellRequest = BuildRequestToClose(sellDictionaryForClosing);
            var buyRequest = BuildRequestToClose(buyDictionaryForClosing);

            // Both close requests run concurrently; if either faults, WhenAll rethrows and the
            // messenger event below is not published.
            await Task.WhenAll(sellRequest, buyRequest);

            // Result is read only after WhenAll, so it does not block here; either order may be
            // null when its side had nothing to close.
            response.BuyOrder = buyRequest.Result;
            response.SellOrder = sellRequest.Result;

            //Fix - This action do not notify list to be updated after success, so position list is not refreshed
            Messenger.Publish(new EventAfterUserClosedPositions(this, null));

            // The response carries both orders even if one is null; callers must check each side.
            return response;
        }

        /// <summary>
        /// The positions to close that stand among the base positions (the net position's), as one
        /// list; a position the net position does not hold is not closed
        /// </summary>
        /// <param name="positionsToClose">Original list</param>
        /// <param name="basePositions">Base positions list</param>
        private List<IPosition> CancelOutAssetsPositions(List<IPosition> positionsToClose, List<IPosition> basePositions)
        {
            // The positions are closed whole, each side by one order of the other way, rather than
            // split into one-unit copies netted against the base positions (this tree's positions
            // are read-only, and a close order needs the positions' own ids and quantities).
            return positionsToClose.Where(position => basePositions.Any(basePosition => basePosition.OrderId == position.OrderId)).ToList();
        }

        /// <summary>
        /// Build a dictionary containing position list with quantities, filtering
        /// the asset Id based upon its direction
        /// </summary>
        /// <param name="direction">Direction to be filtered</param>
        /// <param name="positionsToClose">Source of positions</param>
        /// <returns>Dict of asset Id with a list of positions with their quantities registered</returns>
        private IDictionary<long, IEnumerable<(IPosition position, decimal quantity)>> BuildDictionaryForClosing(Direction direction, IEnumerable<IPosition> positionsToClose)
        {
            // Each position closes its own quantity.
            return positionsToClose.Where(p => p.Direction == direction).ToList().GroupBy(p => (long)p.Market.Id).ToDictionary(p => p.Key, pp => pp.Select(p => (p, p.Quantity.Value)).AsEnumerable());
        }
    }
}
