using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
    /// <summary>
    /// Fetches stop/limit order history for crypto accounts, using the orders repository and that
    /// user's account ids.
    /// </summary>
    public class FetchingOrderHistoryCryptoUserStrategy : IFetchingOrderHistoryCryptoUserStrategy
    {
        private readonly IOrdersRepository _ordersRepository;
        private readonly IUserAccountIdsProvider _userAccountIdsProvider;

        public FetchingOrderHistoryCryptoUserStrategy(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
        {
            _ordersRepository = ordersRepository;
            _userAccountIdsProvider = userAccountIdsProvider;
        }
    }
}
