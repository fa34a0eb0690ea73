/*
 * Updates the locally stored user with account details, plus role flags and a venue type read from
 * interesting items. The account details come from a supplied response or are fetched from the
 * account information endpoint. When an account operator id is given, the interesting items are
 * requested for that operator; otherwise the already stored values are read. Failures are logged
 * and swallowed at each level, so Refresh never throws, and values that fail to parse fall back to
 * false or the enum default.
 */
using Anotar.NLog;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MapsterMapper;
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Mobile.Core.Services
{
    public class UserAccountDetailsRefresher : IUserAccountDetailsRefresher
    {
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Lazy, so the endpoint is only resolved when Refresh has to fetch a response itself.
        /// </summary>
        private readonly Lazy<IAccountInformationEndpoint> _accountInformationEndpoint;
        private readonly IMapper _mapper;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        public UserAccountDetailsRefresher(
            IUserRepository userRepository,
            Lazy<IAccountInformationEndpoint> accountInformationEndpoint,
            IMapper mapper,
            IInterestingItemsRepository interestingItemsRepository)
        {
            _userRepository = userRepository;
            _accountInformationEndpoint = accountInformationEndpoint;
            _mapper = mapper;
            _interestingItemsRepository = interestingItemsRepository;
        }

        public async Task Refresh(AccountInformationResponseDTO accountInformationResponseDTO = null, int? targetClientAccountId = null, int? accountOperatorId = null)
        {
            try
            {
                var response = accountInformationResponseDTO;
                // A caller that already holds a response skips the fetch; only a null argument
                // triggers the endpoint call.
                if (response is null)
                {
                    response = await _accountInformationEndpoint.Value.GetClientAndTradingAccount().ConfigureAwait(false);
                }

                var accountInformation = _mapper.Map<IUserAccountInformation>(response);

                var user = _userRepository.GetUser();

                var kvpData = await GetKvpRoles(accountOperatorId);

                var venueType = await GetVenueType(accountOperatorId);

                // Tuple elements are read by name, so the argument order FillWithAccountDetails
                // expects (trading-app flag first) need not match the tuple's declared order.
                user.FillWithAccountDetails(accountInformation, kvpData.isObsaToTradingAppUser, kvpData.isDigitalGoldUser, venueType, targetClientAccountId);
            }
            catch (Exception ex)
            {
                // Any failure, including one from the fetch or the mapping, is logged at debug
                // level only. A failure before FillWithAccountDetails leaves the user unchanged.
                var message = ex.Message;

                LogTo.DebugException(message, ex);
            }
        }


        private async Task<(bool isDigitalGoldUser, bool isObsaToTradingAppUser)> GetKvpRoles(int? accountOperatorId)
        {
            bool isDigitalGoldUser = false;
            bool isObsaToTradingAppUser = false;

            try
            {
                // Without an operator id, the values already stored in the repository are read
                // synchronously.
                if (!accountOperatorId.HasValue)
                {
                    isDigitalGoldUser = _interestingItemsRepository.GetItemAsBool("IsDigitalGoldUser");
                    isObsaToTradingAppUser = _interestingItemsRepository.GetItemAsBool("IsObsaToTradingAppUser");
                    return (isDigitalGoldUser, isObsaToTradingAppUser);
                }

                // bool.TryParse sets the flag to false for null or unparseable text, so an absent
                // item reads as false. If the second fetch throws, the first flag's parsed value
                // is still returned.
                bool.TryParse(await _interestingItemsRepository.GetInterestingItem("IsDigitalGoldUser", accountOperatorId.Value),
                    out isDigitalGoldUser);

                bool.TryParse(await _interestingItemsRepository.GetInterestingItem("IsObsaToTradingAppUser", accountOperatorId.Value),
                    out isObsaToTradingAppUser);
            }
            catch (Exception ex)
            {
                const string Message = "Couldn't parse kvp roles";
                LogTo.ErrorException(Message, ex);
            }

            return (isDigitalGoldUser, isObsaToTradingAppUser);
        }

        private async Task<VenueType> GetVenueType(int? accountOperatorId)
        {
            VenueType venueType = default;
            try
            {
                if (!accountOperatorId.HasValue)
                {
                    // Enum.TryParse leaves venueType at the enum default when the text is null or
                    // matches no name, matching case-sensitively. Numeric text such as "7" parses
                    // even when no member has that value.
                    Enum.TryParse(_interestingItemsRepository.GetItem("VenueType"), out venueType);
                    return venueType;
                }

                Enum.TryParse(await _interestingItemsRepository.GetInterestingItem("VenueType", accountOperatorId.Value),
                    out venueType);
            }
            catch (Exception ex)
            {
                const string Message = "Couldn't parse kvp venue type";
                LogTo.ErrorException(Message, ex);
            }

            return venueType;
        }
    }
}
