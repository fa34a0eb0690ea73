using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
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
using TransactionDirection = FenvaRex.Domain.Enums.Direction;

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
            // Positions are split into one-unit copies per opposite-direction match, then netted
            // against the base positions; anything that nets below 1 is dropped.
            positionsToClose = CancelOutAssetsPositions(positionsToClose, basePositions);

            // Each side is grouped by asset id separately, so one sell and one buy close request
            // can be built independently.
            var sellDictionaryForClosing = BuildDictionaryForClosing(TransactionDirection.Sell, positionsToClose);
            var buyDictionaryForClosing = BuildDictionaryForClosing(TransactionDirection.Buy, positionsToClose);

            // Each call sends at most one close request, for the first asset group with entries;
            // an empty side yields a completed task with a null order.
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
        /// Sub same direction and opposite direction assets and return a merged list
        /// </summary>
        /// <param name="positionsToClose">Original list</param>
        /// <param name="basePositions">Base positions list to be removed from it after merge</param>
        private List<IPosition> CancelOutAssetsPositions(List<IPosition> positionsToClose, List<IPosition> basePositions)
        {
            // Order matters: the one-unit list must exist before merging, because MergeInPositions
            // looks each entry up in basePositions by PositionId.
            var listMergedWithSameAndOppositeDirection = BuildListMergedWithSameAndOppositeDirection(positionsToClose);
            return MergeInPositions(listMergedWithSameAndOppositeDirection, basePositions);
        }

        /// <summary>
        /// Merge src position quantity with dst position quantity based upon the direction
        /// </summary>
        /// <param name="listMergedWithSameAndOppositeDirection">Destinated list to where result will be stored</param>
        /// <param name="basePositions">Source of elements that will be merged</param>
        /// <returns>An instance after merge operations</returns>
        private List<IPosition> MergeInPositions(List<IPosition> listMergedWithSameAndOppositeDirection, List<IPosition> basePositions)
        {
            // Same direction adds, opposite direction subtracts. Example: base Buy 5, entry Sell 1
            // gives 4; base Buy 5, entry Buy 1 gives 6.
            static decimal mergeQuantity(decimal quantityDst, decimal quantitySrc, TransactionDirection directionDst, TransactionDirection directionSrc)
            {
                if (directionDst == TransactionDirection.Buy && directionSrc == TransactionDirection.Buy)
                    return quantityDst + quantitySrc;
                if (directionDst == TransactionDirection.Buy && directionSrc == TransactionDirection.Sell)
                    return quantityDst - quantitySrc;
                if (directionDst == TransactionDirection.Sell && directionSrc == TransactionDirection.Buy)
                    return quantityDst - quantitySrc;
                return quantityDst + quantitySrc;
            }
            // Each entry has quantity 1, so the result is base quantity plus or minus one, not an
            // accumulated total across entries sharing an id.
            foreach (var positionToUpdate in listMergedWithSameAndOppositeDirection)
            {
                // First throws if a position id has no match in basePositions, so every position
                // to close must also appear among the base positions.
                var currentFoundPositionInSet = basePositions.First(x => x.OrderId == positionToUpdate.OrderId);
                // This overwrites the quantity on the copy, not on the base position, so the base
                // list is not reduced between iterations.
                SetQuantity(positionToUpdate, mergeQuantity(currentFoundPositionInSet.Quantity.Value, positionToUpdate.Quantity.Value, currentFoundPositionInSet.Direction, positionToUpdate.Direction));
            }

            // get rid of zeros
            var finalValidSizePositions = listMergedWithSameAndOppositeDirection.Where(p => p.Quantity.Value >= 1).ToList();

            // Filtering with >= 1 also drops negative results, e.g. base 1 minus entry 1 gives 0
            // and is removed.
            return finalValidSizePositions;
        }

        /// <summary>
        /// Build a list containing positions of own list and opposite list with its respective direction
        /// </summary>
        /// <param name="positionsToClose">Source of positions</param>
        private List<IPosition> BuildListMergedWithSameAndOppositeDirection(List<IPosition> positionsToClose)
        {
            // Positions with no opposite-direction match on the same asset get both counts zero
            // and contribute no entries at all.
            var listMergedWithSameAndOppositeDirection = new List<IPosition>();
            var listOfMultipleDirections = buildListOfMultipleDirections();

            for (var i = 0; i < listOfMultipleDirections.Length; i++)
            {
                var listMulti = listOfMultipleDirections[i];
                // Each iteration adds a separate one-unit copy; for a Buy position with 2 Sells on
                // the same asset, 2 Buy copies are added here.
                while (listMulti.sametimes > 0)
                {
                    // Clone makes a new instance so changing direction and quantity below leaves
                    // the fetched position untouched.
                    var copyPos = listMulti.positionInOrigin.Clone();
                    copyPos.Direction = listMulti.directionInOrigin;
                    SetQuantity(copyPos, 1);
                    listMergedWithSameAndOppositeDirection.Add(copyPos);
                    listMulti.sametimes--;
                }

                // The same count drives this loop; the example above also adds 2 Sell copies of
                // the Buy position.
                while (listMulti.opposettimes > 0)
                {
                    var copyPos = listMulti.positionInOrigin.Clone();
                    copyPos.Direction = listMulti.oppositeDirectionInOrigin;
                    SetQuantity(copyPos, 1);
                    listMergedWithSameAndOppositeDirection.Add(copyPos);
                    listMulti.opposettimes--;
                }
            }

            return listMergedWithSameAndOppositeDirection;

            (IPosition positionInOrigin, TransactionDirection directionInOrigin, TransactionDirection oppositeDirectionInOrigin, int sametimes, int opposettimes)[] buildListOfMultipleDirections()
            {
                var listOfBuyAssets = positionsToClose.Where(p => p.Direction == TransactionDirection.Buy).ToList();
                var listOfSellAssets = positionsToClose.Where(p => p.Direction == TransactionDirection.Sell).ToList();

                // The two counts are computed by the same expression, so sametimes always equals
                // opposettimes.
                return listOfBuyAssets.Select(onePos =>
                    (
                        positionInOrigin: onePos,
                        direction: TransactionDirection.Buy,
                        oppositeDirection: TransactionDirection.Sell,
                        sameApearence: listOfSellAssets.Count(x => x.Market.Id == onePos.Market.Id && x.Direction != onePos.Direction),
                        appearenceOfOtherDirection: listOfSellAssets.Count(x => x.Market.Id == onePos.Market.Id && x.Direction != onePos.Direction))
                ).Concat
                (
                    listOfSellAssets.Select(onePos =>
                    (
                        positionInOrigin: onePos,
                        direction: TransactionDirection.Sell,
                        oppositeDirection: TransactionDirection.Buy,
                        sameApearence: listOfBuyAssets.Count(x => x.Market.Id == onePos.Market.Id && x.Direction != onePos.Direction),
                        appearenceOfOtherDirection: listOfBuyAssets.Count(x => x.Market.Id == onePos.Market.Id && x.Direction != onePos.Direction))
                    )
                ).ToArray();
            }
        }

        /// <summary>
        /// Build a dictionary containing position list with quantities, filtering
        /// the asset Id based upon its direction
        /// </summary>
        /// <param name="direction">Direction to be filtered</param>
        /// <param name="positionsToClose">Source of positions</param>
        /// <returns>Dict of asset Id with a list of positions with their quantities registered</returns>
        private IDictionary<long, IEnumerable<(IPosition position, decimal quantity)>> BuildDictionaryForClosing(TransactionDirection direction, IEnumerable<IPosition> positionsToClose)
        {
            // Each position is given quantity 1 regardless of its own Quantity, matching the
            // one-unit copies built earlier.
            return positionsToClose.Where(p => p.Direction == direction).ToList().GroupBy(p => (long)p.Market.Id).ToDictionary(p => p.Key, pp => pp.Select(p => (p, 1m)).AsEnumerable());
        }

        /// <summary>
        /// A position copy's quantity, its prices kept
        /// </summary>
        private static void SetQuantity(IPosition position, decimal quantity) => position.UpdatePosition(new FormattedDecimal(quantity, quantity.ToString()), position.OpenPrice, position.UnderlyingPrice);
    }
}
