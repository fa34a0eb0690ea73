using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Trade;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using MapsterMapper;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action to close positions, where both sell and buy directions are same
    /// </summary>
    public partial class CloseSameDirectionPositionsAction : ClosePositionsActionBase<SameDirectionClosePositionResponse>, ICloseSameDirectionPositionsAction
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
        public CloseSameDirectionPositionsAction(IPositionRepository positionRepository, IClosePositionRequestFactory closePositionRequestFactory, IUserRepository userRepository, IPriceWithQuoteCalculator priceWithQuoteCalculator, IMapper mapper, ITradingAccountsService tradingAccountsService)
            : base(positionRepository, closePositionRequestFactory, userRepository, priceWithQuoteCalculator, mapper, tradingAccountsService)
        {
        }

        /// <summary>
        /// Close both sell and buy positions
        /// </summary>
        [PerformanceKPIAnalyticsCollector(AnalyticsEvents.CfdAndSpreadBetClose, parameterIndexForKpiIdAttached: 0)]
        protected override async Task<SameDirectionClosePositionResponse> Execute(ClosePositionsParameter parameter, CancellationToken cancellationToken = default)
        {
            // This response is filled and then wrapped in a new response on return.
            var response = new SameDirectionClosePositionResponse();
            var getPositionsDataResult = GetPositionsData(parameter, response);
            if (getPositionsDataResult.errorResponse is SameDirectionClosePositionResponse failResponseWithReason)
                return failResponseWithReason;
            var (positionsToClose, basePositions, _) = getPositionsDataResult;

            //Group by asset id; the quoted quantity is taken from the positions in turn, each giving at most its own quantity
            var remaining = parameter.Quote?.Quantity ?? positionsToClose.Sum(p => p.Quantity.Value);
            var dictionaryForClosing = positionsToClose.GroupBy(p => (long)p.Market.Id).ToDictionary(p => p.Key, pp => pp.Select(p => (p, Math.Min(p.Quantity.Value, remaining))).Select(c => { remaining -= c.Item2; return c; }).Where(c => c.Item2 > 0).ToList().AsEnumerable());

            // The base positions' quantities are taken apart so dividing them below does not
            // change the positions used later for cost and P&L.
            var forCostOfEachPositionBasePositions = basePositions.Select(p => p.Quantity.Value).ToList();
            // Reduce quantity on each positions bases
            for (var i = 0; i < forCostOfEachPositionBasePositions.Count; i++)
                forCostOfEachPositionBasePositions[i] = forCostOfEachPositionBasePositions[i] / positionsToClose.Count;
            var totalBasePositionsQuantity = forCostOfEachPositionBasePositions.Sum();
            // First is safe because GetPositionsData already rejected an empty list.
            var forFirstClosingPosition = positionsToClose.First();
            // Keys are captured before sending so the cost calculation uses the first position's
            // own quantity and direction.
            var calcKeys = new { positionId = forFirstClosingPosition.OrderId, assetId = forFirstClosingPosition.Market.Id, quantity = forFirstClosingPosition.Quantity.Value, direction = forFirstClosingPosition.Direction };
            var sameDirectionClosePositionResponse = await BuildRequestToClose(dictionaryForClosing);

            var breakEvenPrice = 0.0M;
            var profitLoss = 0.0M;
            var vat = 0.0M;

            //Calc cost of trade
            if (sameDirectionClosePositionResponse?.IsAccepted == true && totalBasePositionsQuantity > 0)
            {
                // The close of a buy sells at the bid, that of a sell buys at the offer; the quote adjusts that price.
                var price = calcKeys.direction == Direction.Buy ? PriceForTrade.Price.Bid : PriceForTrade.Price.Offer;
                var quote = calcKeys.direction == Direction.Buy
                    ? PriceWithQuoteCalculator.GetQuoteAdjustedBidPrice(price, PriceForTrade.Quote)
                    : PriceWithQuoteCalculator.GetQuoteAdjustedOfferPrice(price, PriceForTrade.Quote);

                //Filter to get current position so that we can get the initial cost of trade
                var foundInBasePosition = basePositions.FirstOrDefault(p => calcKeys.positionId == p.OrderId);
                // When the first position is not among the base positions, all three values stay
                // 0.
                if (foundInBasePosition != null)
                {
                    var sign = foundInBasePosition.Direction == Direction.Buy ? 1 : -1;
                    // Example: cost 100 over total 4 gives 25, negated to -25 for a Sell.
                    breakEvenPrice = ((foundInBasePosition.BookCost?.Value ?? 0) / totalBasePositionsQuantity) * sign;
                    // The profit/loss is already signed by the position's direction, so a loss stays negative.
                    profitLoss = foundInBasePosition.CalculateProfitAndLoss(quote).Value;
                    // Spread between quote and price times quantity, with the subtraction order
                    // chosen so a Buy uses quote minus price.
                    vat = (calcKeys.direction == Direction.Buy ? quote - price : price - quote) * calcKeys.quantity;
                }
                
                //Construct the order for presenting to the screen
                response.Order = new SameDirectionClosePositionResponseOrder { Request = sameDirectionClosePositionResponse, BreakEvenPrice = breakEvenPrice, ProfitLoss = profitLoss, Vat = vat };

                //Fix - This action do not notify list to be updated after success, so position list is not refreshed
                Messenger.Publish(new EventAfterUserClosedPositions(this, null));
            }

            // Merge
            return new SameDirectionClosePositionResponse(response);
        }
    }
}
