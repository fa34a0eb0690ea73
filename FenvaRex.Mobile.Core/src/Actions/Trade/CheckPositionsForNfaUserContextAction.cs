/*
 * Fills the Nfa user's transaction properties and the associated-positions data context from the
 * active stop/limit orders on the selected market. Under a one-slot semaphore, it fetches those
 * orders and works out their direction, which decides whether the trade reverses them. It then
 * sets the quote direction, fixed quantity and weighted opening price, and sets a profit/loss only
 * when the trade reverses the positions. Finally it flags whether the open positions pool holds
 * anything for that market.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.DataRepository.AssociatedPositions.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class CheckPositionsForNfaUserContextAction : GuardedDataContextAction<IAssociatedPositionsPO, INfaUserTransactionProperties>, ICheckPositionsForNfaUserContextAction 
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IUserRepository _userRepository;
        private readonly IAssociatedPositionsCalculator _associatedPositionsCalculator;
        /// <summary>
        /// Each instance has its own one-slot semaphore, so overlapping ExecuteAction calls on it
        /// run one after another and their data-context setters don't interleave.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public CheckPositionsForNfaUserContextAction(IOpenPositionsPool openPositionsPool
            , IFormattedDecimalFactory formattedDecimalFactory
            , IUserRepository userRepository
            , IAssociatedPositionsCalculator associatedPositionsCalculator)
        {
            _openPositionsPool = openPositionsPool;
            _formattedDecimalFactory = formattedDecimalFactory;
            _userRepository = userRepository;
            _associatedPositionsCalculator = associatedPositionsCalculator;
        }

        protected override async Task ExecuteAction(INfaUserTransactionProperties parameter)
        {
            await _semaphore.WaitAsync();

            try
            {
                // Without a selected associated position that has a market id, nothing is changed.
                // The finally block still releases the semaphore on this early return.
                if (string.IsNullOrEmpty(DataContext.SelectedAssociatedPosition?.MarketId))
                {
                    return;
                }

                var selectedQuantity = _formattedDecimalFactory.FromUserInput(parameter.SelectedQuantity);
                // An empty PositionId means a new position is being opened. The negation of this
                // flag is passed as the second argument of the stop/limit fetch.
                var isOpeningAPosition = string.IsNullOrEmpty(DataContext.PositionId);

                var fetchFactory = await PositionFetchOptionFactory.Build(_userRepository);

                fetchFactory.SetMarket(DataContext.SelectedAssociatedPosition.MarketId);

                var positionsForMarket = (await fetchFactory.BuildActiveStopLimitOrder(DataContext.QuoteDirection == Direction.Buy, !isOpeningAPosition).GetPositionsAsync()).ToList();
                var positionsDirection = positionsForMarket.DetermineDirection();
                var isReversingPosition = positionsDirection != DataContext.QuoteDirection;
                
                // As called here, both branches set the quote direction to positionsDirection,
                // because when not reversing, the quote direction already equals it.
                SetDirectionForNfaUser(isReversingPosition, positionsDirection, DataContext.QuoteDirection);

                var quantitySum = _associatedPositionsCalculator.CalculateSumOfQuantities(positionsForMarket);

                // This is exact decimal equality: a sum of 5 against an input of 5 matches. On any
                // mismatch, HasFixedQuantity and IsMarketOrder keep whatever values they already
                // had.
                if(quantitySum == selectedQuantity)
                {
                    parameter.HasFixedQuantity = true;
                    parameter.IsMarketOrder = DataContext.IsMarketOrder;
                }

                // The fixed quantity becomes the sum whether or not it matched the user's input.
                DataContext.SetFixedQuantity(quantitySum);

                SetAssociatedWeightedOpeningPrice(parameter, positionsForMarket, positionsDirection, quantitySum, isReversingPosition);
                

                // True when the open positions pool holds at least one position for the selected
                // market.
                parameter.DirectionPutOnHold = _openPositionsPool.GetPositionsForMarket(DataContext.SelectedAssociatedPosition.MarketId).Count > 0;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private void SetDirectionForNfaUser(bool isReversingPosition, Direction positionsDirection, Direction tradeDirection)
        {
            if (isReversingPosition == false)
            {
                DataContext.SetQuoteDirection(tradeDirection);
            }
            else
            {
                DataContext.SetQuoteDirection(positionsDirection);
            }
        }

        /// <summary>
        /// Always stores the weighted average opening price, but sets profit/loss only when
        /// reversing. For example, with positions summing to 10, selecting 4 gives a fixed-quantity
        /// P/L on 4, priced at the bid for Buy positions and at the offer otherwise. Selecting 12
        /// exceeds the sum, so it falls back to the outstanding P/L of all the positions.
        /// </summary>
        private void SetAssociatedWeightedOpeningPrice(INfaUserTransactionProperties properties, System.Collections.Generic.List<Domain.Models.Interfaces.IPosition> positionsForMarket, FenvaRex.Domain.Enums.Direction positionsDirection, decimal quantitySum, bool isReversingPosition)
        {
            var openingPrice = _associatedPositionsCalculator.WeightedAveragePriceOf(positionsForMarket);
            DataContext.SetWeightedOpeningPrice(openingPrice);

            if (isReversingPosition)
            {
                decimal profitLoss;
                if (quantitySum >= properties.SelectedQuantity)
                {
                    var associatedLevel = positionsDirection == Direction.Buy ? DataContext.BidPrice : DataContext.OfferPrice;
                    profitLoss = _associatedPositionsCalculator.ProfitLossWithFixedQuantity(positionsForMarket, properties.SelectedQuantity, associatedLevel, DataContext.CurrencyId);
                }
                else
                {
                    profitLoss = _associatedPositionsCalculator.OutstandingPL(positionsForMarket, DataContext.CurrencyId);
                }
                DataContext.SetProfitLoss(profitLoss);
            }
        }
    }
}
