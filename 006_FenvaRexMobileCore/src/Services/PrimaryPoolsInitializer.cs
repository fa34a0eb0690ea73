using System.Runtime.CompilerServices;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;


namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    /// <summary>
    /// Keeps one reference to each account data pool so they can be started together; the user
    /// repository supplies the account they load for.
    /// </summary>
    public class PrimaryPoolsInitializer : IPrimaryPoolsInitializer
    {
        private readonly IMarginPool _marginPool;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly ISmartSignalsPool _smartSignalsPool;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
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
    }
}
