/*
 * Exposes the logged-in user's current trading account, read through the user repository.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public interface IClientAccountProvider
    {
        IAccountInformation TradingAccount { get; }
    }

    /// <summary>
    /// The trading account the logged-in user trades on.
    /// </summary>
    public class ClientAccountProvider : IClientAccountProvider
    {
        private readonly IUserRepository _userRepository;

        public ClientAccountProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// Nothing is cached: every get reads the user again, so a change of current account shows
        /// on the next read.
        /// </summary>
        public IAccountInformation TradingAccount => _userRepository.GetUser().CurrentTradingAccount;
    }
}
