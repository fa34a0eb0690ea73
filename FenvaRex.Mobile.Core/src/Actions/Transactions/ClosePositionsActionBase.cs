using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Trade;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using MapsterMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for closing trading positions
    /// </summary>
    public abstract partial class ClosePositionsActionBase<TClosePositionResponse> : Base.GuardedResultAction<ClosePositionsParameter, TClosePositionResponse>, IClosePositionsActionBase<TClosePositionResponse>
        where TClosePositionResponse : IClosePositionResponse
    {
        /// <summary>
        /// Repo for getting positions required
        /// </summary>
        protected readonly IPositionRepository PositionRepository;

        /// <summary>
        /// Close position request factory
        /// </summary>
        protected readonly IClosePositionRequestFactory ClosePositionRequestFactory;

        /// <summary>
        /// User Repository
        /// </summary>
        protected readonly IUserRepository UserRepository;

        /// <summary>
        /// Get the price and quote
        /// </summary>
        protected readonly IPriceWithQuoteCalculator PriceWithQuoteCalculator;

        /// <summary>
        /// Mapper
        /// </summary>
        protected readonly IMapper Mapper;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="positionRepository">Position Repo</param>
        /// <param name="closePositionRequestFactory">Close Position Request Factory for creation of close position requests</param>
        /// <param name="userRepository">User Repo</param>
        /// <param name="priceWithQuoteCalculator">Price and quote calculator</param>
        /// <param name="mapper">Mapper</param>
        /// <param name="tradingAccountsService">Tells the trading account a market's close is booked against</param>
        public ClosePositionsActionBase(IPositionRepository positionRepository, IClosePositionRequestFactory closePositionRequestFactory, IUserRepository userRepository, IPriceWithQuoteCalculator priceWithQuoteCalculator, IMapper mapper, ITradingAccountsService tradingAccountsService)
        {
            // Stored for subclasses, which use them when building close requests and computing
            // trade costs.
            PositionRepository = positionRepository;
            ClosePositionRequestFactory = closePositionRequestFactory;
            UserRepository = userRepository;
            PriceWithQuoteCalculator = priceWithQuoteCalculator;
            Mapper = mapper;
            TradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// Get Positions data that has been certified
        /// </summary>
        /// <param name="parameter">Params that indicates which positions should be closed</param>
        /// <param name="response">Response</param>
        /// <returns>Resulting tuple</returns>
        protected (List<IPosition> positionsNeedToClose, List<IPosition> affectedPositions, TClosePositionResponse errorResponse) GetPositionsData(ClosePositionsParameter parameter, TClosePositionResponse response)
        {
            // Fails early on an invalid parameter or a null or empty affected list, before any
            // repository call.
            if (!parameter.IsValid || parameter.AffectedPositions == null || parameter.AffectedPositions.Count == 0)
            {
                var fail = response.SetFail(FailReasonStrings.FailReasonClosePositionNoValidJurisdiction);
                // Positions are null on failure; callers must check the error response before
                // using them.
                return (null, null, fail);
            }

            //Get open position data from server via api
            var positionsToCloseTask = PositionRepository.GetPositionList(parameter.AffectedPositions);
            // Both lists are fetched in parallel; BasePositions is not validated and may be null
            // or empty.
            var basePositionsTask = PositionRepository.GetPositionList(parameter.BasePositions);

            // Task.WaitAll blocks the calling thread and wraps any fetch failure in an
            // AggregateException.
            Task.WaitAll(positionsToCloseTask, basePositionsTask);

            var positionsNeedToClose = positionsToCloseTask.Result;
            var basePositions = basePositionsTask.Result;

            //No Open Position to close. Typically unlikely but just to be safe
            if (positionsNeedToClose == null || positionsNeedToClose.Count == 0)
            {
                // An empty server result is reported as a failure rather than letting later First
                // calls throw.
                var failResponse = response.SetFail(FailReasonStrings.FailReasonClosePositionNoValidOpenPosition);
                return (null, null, failResponse);
            }
            // A default error response signals success to callers that test it with an is-pattern.
            return (positionsNeedToClose, basePositions, default(TClosePositionResponse));
        }

        /// <summary>
        /// Build method to close request task
        /// </summary>
        /// <param name="dictionaryForClosing">Source of positions and respective quantity</param>
        /// <exception cref="UnableToGetTradingAccountException">Due to some error in trading account, this exception will be thrown</exception>
        /// <returns>A task with possible the created order</returns>
        [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
        protected Task<ITradeOrder> BuildRequestToClose(IDictionary<long, IEnumerable<(IPosition position, decimal quantity)>> dictionaryForClosing)
        {
            // Groups whose position array is null or empty are skipped, so the first remaining
            // group is the one sent.
            static bool hasPositionForClosing((long key, (IPosition position, decimal quantity)[] value) kv)
            {
                return kv.value != null && kv.value.Length > 0;
            }
            // Declared outside the try so the catch can attach whatever values were reached when
            // the error occurred.
            int assetId = 0;
            var quantity = 0m;
            try
            {
                // The loop returns on its first eligible group; later asset groups in the
                // dictionary are never sent.
                foreach (var (key, value) in dictionaryForClosing.Select(kv => (kv.Key, positions: kv.Value.ToArray())).Where(hasPositionForClosing))
                {
                    // Asset id is narrowed from long to int; ids above int.MaxValue would wrap
                    // without an error.
                    assetId = (int)key;
                    // The group's positions close in one request, for the sum of their quantities.
                    quantity = value.Sum(p => p.quantity);
                    var pos = value.Select(v => v.position).First();

                    // A position closes with an order the other way.
                    var direction = pos.Direction == Direction.Buy ? Direction.Sell : Direction.Buy;
                    var closeRequest = ClosePositionRequestFactory.Create(pos.Market, direction, value.Select(v => (int)v.position.OrderId).ToArray(), quantity, PriceForTrade.Price.Bid, PriceForTrade.Price.Offer, TradingAccountsService.GetTradingAccountIdFor(pos.Market.MarketSettingsType), PriceForTrade.Quote, PriceForTrade.Price.AuditId);
                    return PositionRepository.ClosePosition(closeRequest);
                }
            }
            catch (Exception ex)
            {
                // AddIfNotAny keeps context already recorded deeper down and adds account, asset
                // and quantity before rethrowing unchanged.
                ex.Data.AddIfNotAny(FenvaRexErrorParamKeys.TradingAccountId, UserRepository.CurrentTradingAccountCode);
                ex.Data.AddIfNotAny(FenvaRexErrorParamKeys.AssetId, assetId);
                ex.Data.AddIfNotAny(FenvaRexErrorParamKeys.Quantity, quantity);
                throw;
            }

            // Reached when every group was empty or the dictionary had none; callers get a null
            // order, not an exception.
            return Task.FromResult<ITradeOrder>(null);
        }
    }
}
