/*
 * Starts the account data pools once a user is signed in, and restarts the four transaction pools:
 * positions, active orders, trades history and orders history. Initialize checks the token and
 * authentication once, then starts all seven pools and returns one task that completes when all
 * have finished. The token is not passed to the pools, so cancelling after that check does not
 * affect them. RestartTransactionPools makes no authentication check and leaves the margin, price
 * alert and smart signals pools untouched.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;


namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    public class PrimaryPoolsInitializer : IPrimaryPoolsInitializer
    {
        private readonly IMarginPool _marginPool;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly ISmartSignalsPool _smartSignalsPool;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
        /// <summary>
        /// Used only for the authentication check in Initialize.
        /// </summary>
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrimaryPoolsInitializer(
            IMarginPool marginPool,
            IPriceAlertPool priceAlertPool,
            ISmartSignalsPool smartSignalsPool,
            IOpenPositionsPool openPositionsPool,
            IActiveOrdersPool activeOrdersPool,
            ITradesHistoryPool tradesHistoryPool,
            IOrdersHistoryPool ordersHistoryPool,
            IUserRepository userRepository)
        {
            _marginPool = marginPool;
            _priceAlertPool = priceAlertPool;
            _smartSignalsPool = smartSignalsPool;
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
            _tradesHistoryPool = tradesHistoryPool;
            _ordersHistoryPool = ordersHistoryPool;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Loads every account data pool together, once a user is signed in; a cancelled token
        /// or no user starts nothing.
        /// </summary>
        public Task Initialize(CancellationToken cancellationToken)
        {
            // For example, with an already-cancelled token or no authenticated user, a completed
            // task is returned and no pool is touched.
            if (cancellationToken.IsCancellationRequested || !_userRepository.IsCurrentUserAuthenticated)
            {
                return Task.CompletedTask;
            }

            // Every Initialize call starts before any is awaited. If one fails, the combined task
            // completes only after all the others and then carries the aggregated exceptions.
            return Task.WhenAll(
                _marginPool.Initialize(),
                _priceAlertPool.Initialize(),
                _smartSignalsPool.Initialize(),
                _openPositionsPool.Initialize(),
                _activeOrdersPool.Initialize(),
                _tradesHistoryPool.Initialize(),
                _ordersHistoryPool.Initialize());
        }

        /// <summary>
        /// Restarts the pools holding positions, orders and their history (e.g. after a trading
        /// account switch), together.
        /// </summary>
        public Task RestartTransactionPools() =>
            Task.WhenAll(
                _openPositionsPool.Restart(),
                _activeOrdersPool.Restart(),
                _tradesHistoryPool.Restart(),
                _ordersHistoryPool.Restart());
    }
}
