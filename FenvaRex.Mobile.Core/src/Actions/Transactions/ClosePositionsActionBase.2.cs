/*
 * Shared base for actions that close positions. It holds the dependencies that subclasses need and
 * offers a helper that assembles a ClosePositionRequest. CreateCloseRequest fetches the market and
 * its current price, then widens the quote-adjusted sell and buy prices by an optional amount. It
 * also looks up the trading account that matches the market's settings type.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Context;
using MapsterMapper;
using SOLRIRO.Markets.Contracts.Repositories;
using SOLRIRO.Markets.Contracts.Services;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public abstract class ClosePositionsActionBase<TClosePositionsParameter, TClosePositionResponse>
        : GuardedResultAction<TClosePositionsParameter, TClosePositionResponse>, IClosePositionsActionBase<TClosePositionsParameter, TClosePositionResponse>
        where TClosePositionResponse : IClosePositionResponse
    {
        /// <summary>
        /// These are protected so derived actions can use the same repositories and services; only
        /// the price observer stays private to the request helper.
        /// </summary>
        protected readonly IPositionRepository PositionRepository;
        protected readonly IUserRepository UserRepository;
        protected readonly IPriceWithQuoteCalculator PriceWithQuoteCalculator;
        protected readonly IMapper Mapper;
        protected readonly IMarketsRepository MarketsRepository;
        private readonly IMarketPriceObserver _marketPriceObserver;

        public ClosePositionsActionBase(IPositionRepository positionRepository,
            IUserRepository userRepository,
            IPriceWithQuoteCalculator priceWithQuoteCalculator,
            IMapper mapper,
            IMarketsRepository marketsRepository,
            IMarketPriceObserver marketPriceObserver)
        {
            PositionRepository = positionRepository;
            UserRepository = userRepository;
            PriceWithQuoteCalculator = priceWithQuoteCalculator;
            Mapper = mapper;
            MarketsRepository = marketsRepository;
            _marketPriceObserver = marketPriceObserver;
        }

        protected async Task<ClosePositionRequest> CreateCloseRequest(MarketId marketId, QuoteChange quote, int[] positions, decimal quantity, Direction direction, decimal? adjustPriceValue)
        {
            var market = await MarketsRepository.GetMarketById(marketId);
            var marketPrice = await _marketPriceObserver.GetMarketPrice(marketId);
            // The sell side becomes the bid and the buy side the offer, and adjustPriceValue
            // pushes them apart. With quote-adjusted prices of 100.5 and 101.0 and an adjustment
            // of 0.2, the bid is 100.3 and the offer 101.2. A null adjustment counts as zero,
            // leaving the adjusted prices unchanged.
            var bidPrice = GetQuoteAdjustedBidPrice(marketPrice.GetSellPrice(), quote) - (adjustPriceValue ?? 0);
            var offerPrice = GetQuoteAdjustedBuyPrice(marketPrice.GetBuyPrice(), quote) + (adjustPriceValue ?? 0);

            // AuditId comes from the same price snapshot as the two prices, so the request refers
            // to the prices it was built from.
            var closeRequest = new ClosePositionRequest(
                marketId,
                direction,
                positions,
                quantity,
                bidPrice,
                offerPrice,
                GetTradingAccountId(market.MarketSettingsType),
                quote,
                marketPrice.AuditId,
                (int?)market.PriceTolerance);

            return closeRequest;
        }

        private decimal GetQuoteAdjustedBuyPrice(decimal offerPrice, QuoteChange quote)
            => PriceWithQuoteCalculator.GetQuoteAdjustedOfferPrice(offerPrice, quote);

        private decimal GetQuoteAdjustedBidPrice(decimal bidPrice, QuoteChange quote)
            => PriceWithQuoteCalculator.GetQuoteAdjustedBidPrice(bidPrice, quote);

        private int GetTradingAccountId(MarketSettingsType marketSettingsType)
        {
            // The market settings type is converted to an AccountType through the mapper. The
            // current user's trading account of that type then provides the id.
            var accountType = Mapper.Map<AccountType>(marketSettingsType);
            var accountId = UserRepository.GetUser().GetTradingAccountId(accountType);

            return accountId;
        }
    }
}
