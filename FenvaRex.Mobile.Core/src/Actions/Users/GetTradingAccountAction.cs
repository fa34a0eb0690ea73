using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Users
{
    /// <summary>
    /// Result action taking a MarketSettingsType and producing an int, using the user repository
    /// and the Mapster mapper. Its behaviour comes from GuardedResultAction.
    /// </summary>
    public class GetTradingAccountAction : GuardedResultAction<MarketSettingsType, int>, IGetTradingAccountAction
    {
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        public GetTradingAccountAction(IUserRepository userRepository,
                                       IMapper mapper)
        {
            _userRepository = userRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// The market's settings type names the account type, which picks the user's trading
        /// account a trade in that market is booked against.
        /// </summary>
        protected override Task<int> Execute(MarketSettingsType parameter, CancellationToken cancellationToken = default) =>
            Task.FromResult(_userRepository.GetUser().GetTradingAccountId(_mapper.Map<AccountType>(parameter)));
    }
}
