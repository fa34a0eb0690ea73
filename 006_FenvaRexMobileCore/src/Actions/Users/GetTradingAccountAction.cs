using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using FenvaRex.Mobile.Core.ApplicationStartedActionsManager.Service.Interfaces;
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
    }
}
