/*
 * Refreshes the signed-in user's stored details from server data. FetchAccountInformation
 * downloads client and trading account information, copies it onto the repository's current user
 * with Mapster and saves that user back. The two Check methods reload interesting items and bet
 * rewards and report whether anything changed, treating any failure as no change.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Mobile.Core.Services
{
    public partial class UserDetailsService : IUserDetailsService
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly ISwitchAccountAfterLoginIfNeededAction _switchAccountAfterLoginIfNeededAction;
        private readonly IChasingReturnsService _chasingReturnsService;
        /// <summary>
        /// Lazy, so the endpoint is resolved only on the first fetch and not when this service is
        /// built.
        /// </summary>
        private readonly Lazy<IAccountInformationEndpoint> _accountInformationEndpoint;
        private readonly IMapper _mapper;
        
        public UserDetailsService(IInterestingItemsRepository interestingItemsRepository,
                                  IUserRepository userRepository,
                                  ISwitchAccountAfterLoginIfNeededAction switchAccountAfterLoginIfNeededAction,
                                  IChasingReturnsService chasingReturnsService,
                                  Lazy<IAccountInformationEndpoint> accountInformationEndpoint,
                                  IMapper mapper)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _userRepository = userRepository;
            _switchAccountAfterLoginIfNeededAction = switchAccountAfterLoginIfNeededAction;
            _chasingReturnsService = chasingReturnsService;
            _accountInformationEndpoint = accountInformationEndpoint;
            _mapper = mapper;
        }

        private async Task FetchAccountInformation(CancellationToken cancellationToken)
        {
            // The request is made before the current user is read, so with no current user the
            // response is fetched and then dropped.
            var accountInformationResponseDTO = await _accountInformationEndpoint.Value.GetClientAndTradingAccount(cancellationToken);
            var user = _userRepository.CurrentUserDetails;

            if (user != null)
            {
                MapAccountInformationResponseDTOIntoUser(accountInformationResponseDTO, user);
            }
        }

        /// <summary>
        /// Adapt copies matching response members onto the existing user object in place, and the
        /// repository is then given that same object. FetchAccountInformation only calls this with
        /// a non-null user.
        /// </summary>
        private void MapAccountInformationResponseDTOIntoUser(AccountInformationResponseDTO accountInformationResponseDTO, IUser user)
        {
            if (user != null)
            {
                accountInformationResponseDTO.Adapt(user);
            }


            _userRepository.UpdateUser(user);
        }

        /// <summary>
        /// Returns the repository's change flag. Any exception from loading is logged at Debug
        /// level and reported as false, so callers cannot tell a failure from no change.
        /// </summary>
        private async Task<bool> CheckInterestingItemsHaveChanged()
        {
            var anyChanges = false;

            try
            {
                anyChanges = await _interestingItemsRepository.LoadInterestingItems();
            }
            catch (Exception e)
            {
                AnotarHelper.GetLogger<UserDetailsService>().Debug(e.ToString());
            }

            return anyChanges;
        }

        /// <summary>
        /// Follows the same pattern as CheckInterestingItemsHaveChanged, for bet rewards held by
        /// the user repository.
        /// </summary>
        private async Task<bool> CheckBetRewardsHaveChanged()
        {
            var anyChanges = false;

            try
            {
                anyChanges = await _userRepository.UpdateBetRewards();
            }
            catch (Exception e)
            {
                AnotarHelper.GetLogger<UserDetailsService>().Debug(e.ToString());
            }

            return anyChanges;
        }
    }
}
