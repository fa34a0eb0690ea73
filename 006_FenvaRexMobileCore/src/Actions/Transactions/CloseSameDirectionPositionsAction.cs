using FenvaRex.Domain.Calculators.Interfaces;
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
using Mapster;
using MapsterMapper;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action to close positions, where both sell and buy directions are same
    /// </summary>
    public class CloseSameDirectionPositionsAction : ClosePositionsActionBase<SameDirectionClosePositionResponse>, ICloseSameDirectionPositionsAction
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="positionRepository">Repo for getting positions required</param>
        /// <param name="closePositionRequestFactory">Close position request factory</param>
        /// <param name="userRepository">User Repository</param>
        /// <param name="priceWithQuoteCalculator">Get the price and quote</param>
        /// <param name="mapper">Mapper</param>
        public CloseSameDirectionPositionsAction(IPositionRepository positionRepository, IClosePositionRequestFactory closePositionRequestFactory, IUserRepository userRepository, IPriceWithQuoteCalculator priceWithQuoteCalculator, IMapper mapper)
            : base(positionRepository, closePositionRequestFactory, userRepository, priceWithQuoteCalculator, mapper)
        {
        }

        /// <summary>
        /// Close both sell and buy positions
        /// </summary>
        [PerformanceKPIAnalyticsCollector(AnalyticsEvents.CfdAndSpreadBetClose, parameterIndexForKpiIdAttached: 0)]
        protected override async Task<SameDirectionClosePositionResponse> OnExecute(ClosePositionsParameter parameter)
        {
            // This response is filled and then wrapped in a new response on return.
            var response = new SameDirectionClosePositionResponse();
            var getPositionsDataResult = GetPositionsData(parameter, response);
            if (getPositionsDataResult.errorResponse is SameDirectionClosePositionResponse failResponseWithReason)
                return failResponseWithReason;
            var (positionsToClose, basePositions, _) = getPositionsDataResult;

            //Group by asset id
            var dictionaryForClosing = positionsToClose.GroupBy(p => p.OpendPosition.Asset.Id).ToDictionary(p => p.Key, pp => pp.Select(p => (p, pp.Count())).AsEnumerable());

            // RequireDestinationMemberSource is true here, so mapping fails if an IPosition member
            // has no source.
            var mapperConfig = new TypeAdapterConfig
            {
                RequireDestinationMemberSource = true
            };
            // Base positions are copied so dividing quantities below does not change those used
            // later for cost and P&L.
            var forCostOfEachPositionBasePositions = basePositions.Select(p => p.Adapt<IPosition>(mapperConfig)).ToList();
            // Reduce quantity on each positions bases
            foreach (var positionBase in forCostOfEachPositionBasePositions)
                positionBase.Quantity = positionBase.Quantity / positionsToClose.Count;
            var totalCaselBasePositions = forCostOfEachPositionBasePositions.Sum(p=>p.Quantity);
            // First is safe because GetPositionsData already rejected an empty list.
            var forFirstClosingPosition = positionsToClose.First();
            // Keys are captured before sending so the cost calculation uses the first position's
            // own quantity and direction.
            var calcKeys = new { positionId = forFirstClosingPosition.PositionId, assetId = (int)forFirstClosingPosition.OpendPosition.Asset.Id, quantity = forFirstClosingPosition.Quantity, direction = forFirstClosingPosition.PositionDirection };
            var sameDirectionClosePositionResponse = await BuildRequestToClose(dictionaryForClosing);

            var breakEvenPrice = 0.0M;
            var profitLoss = 0.0M;
            var vat = 0.0M;

            //Calc cost of trade
            if (sameDirectionClosePositionResponse?.Order?.Condition == OrderCondition.Success && totalCaselBasePositions > 0)
            {
                var (price, quote) = PriceWithQuoteCalculator.Calculate(calcKeys.quantity, sameDirectionClosePositionResponse.Order.Direction, sameDirectionClosePositionResponse.Order.TradingAccountId, calcKeys.assetId, PriceForTrade.Price, PriceForTrade.Quote);

                // Always returns the absolute value, so profitLoss is never negative whatever the
                // sign.
                static decimal calcProfitLoss(decimal rpl, decimal sign)
                {
                    var val = rpl * sign;
                    return val > 0 ? val : -val;
                }

                //Filter to get current position so that we can get the initial cost of trade
                var foundInBasePosition = basePositions.FirstOrDefault(p => calcKeys.positionId == p.PositionId);
                // When the first position is not among the base positions, all three values stay
                // 0.
                if (foundInBasePosition != null)
                {
                    var sign = foundInBasePosition.PositionDirection == TransactionDirection.Buy ? 1 : -1;
                    // Example: cost 100 over total 4 gives 25, negated to -25 for a Sell.
                    breakEvenPrice = (foundInBasePosition.Cost / totalCaselBasePositions) * sign;
                    profitLoss = calcProfitLoss(foundInBasePosition.Rpl, sign);
                    // Spread between quote and price times quantity, with the subtraction order
                    // chosen so a Buy uses quote minus price.
                    vat = (calcKeys.direction == TransactionDirection.Buy ? quote - price : price - quote) * calcKeys.quantity;
                }
                
                //Construct the order for presenting to the screen
                response.Order = new SameDirectionClosePositionResponseOrder { Request = sameDirectionClosePositionResponse.Order, BreakEvenPrice = breakEvenPrice, ProfitLoss = profitLoss, Vat = vat };

                //Fix - This action do not notify list to be updated after success, so position list is not refreshed
                Messenger.Publish(new EventAfterUserClosedPositions(this, null));
            }

            // Merge
            return new SameDirectionClosePositionResponse(response);
        }
    }
}
