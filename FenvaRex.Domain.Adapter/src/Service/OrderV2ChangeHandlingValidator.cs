/*
 * Decides whether an order or position change goes to the V2 flow by looking up its market in the
 * markets repository and checking the limit order ranges.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Adapter.Service
{
    public class OrderV2ChangeHandlingValidator : IOrderV2ChangeHandlingValidator
    {
        /// <summary>
        /// One array is reused to hold the single id for every lookup, so no new array is made per
        /// call.
        /// </summary>
        private readonly int[] _marketIdWrapper = new int[1];
        private readonly IMarketsRepository _marketsRepository;
        private readonly IUserRepository _userRepository;

        public OrderV2ChangeHandlingValidator(IMarketsRepository marketsRepository, IUserRepository userRepository)
        {
            _marketsRepository = marketsRepository;
            _userRepository = userRepository;
        }

        public Task<bool> ShouldBeHandledByV2Flow(OrderV2Change change) => IsSatisfiedBy(change.MarketId);

        public Task<bool> ShouldBeHandledByV2Flow(PositionV2Change change) => IsSatisfiedBy(change.MarketId);

        public async Task<bool> IsSatisfiedBy(int marketId)
        {
            _marketIdWrapper[0] = marketId;
            IMarketsAggregate searchResult = await _marketsRepository.GetMarketsByIds(_marketIdWrapper);
            // True when no market is found or when any found market has no LimitOrderRange. False
            // only when markets were found and all of them have one. For example, one market
            // returned with a range gives false.
            return !searchResult.GetMarkets().Any() || searchResult.GetMarkets().Any(m => m.LimitOrderRange == null);
        }
    }
}
