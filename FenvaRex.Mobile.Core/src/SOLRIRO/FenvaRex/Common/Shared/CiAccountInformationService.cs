/*
 * Loads the signed-in user's account information. With no stored user, or a blank session, it
 * returns null. Otherwise it has the trading accounts service set the information for the
 * username, session and client account, then reads it back and keeps it on the user.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common.Shared.Interfaces;

namespace SOLRIRO.FenvaRex.Common.Shared
{
    public class CiAccountInformationService : ICiAccountInformationService
    {
        private readonly IUserRepository _userRepository;
        private readonly ITradingAccountsService _tradingAccountsService;

        public CiAccountInformationService(IUserRepository userRepository, ITradingAccountsService tradingAccountsService)
        {
            _userRepository = userRepository;
            _tradingAccountsService = tradingAccountsService;
        }

        public async Task<IUserAccountInformation> GetClientAccountInfoModel()
        {
            // Both a missing user and a null or empty session id stop here, before either service
            // call.
            if (!_userRepository.TryGetUser(out var user) || string.IsNullOrEmpty(user.SessionId))
            {
                return null;
            }

            // Runs to completion before the read below, which asks for the same username and
            // session.
            await _tradingAccountsService.SetUserAccountInformation(user.Username, user.SessionId, _userRepository.GetClientAccountId());
            // The assignment stores the fetched information on the user and returns that same
            // value.
            return user.LoggedInAccountInformation = await _tradingAccountsService.GetUserAccountInformation(user.Username, user.SessionId);
        }
    }
}
