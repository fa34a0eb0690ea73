using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Needs the interesting items plugin and the trading accounts service as well as the mapper.
    /// </summary>
    public class UserAccountInformationMap : IMap
    {
        readonly IInterestingItemsPlugin _interestingItemsPlugin;
        readonly ITradingAccountsService _tradingAccountsService;
        readonly IMapper _mapper;

        /// <summary>
        /// The argument order here differs from the field order, so match parameters by name, not
        /// by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserAccountInformationMap(IMapper mapper, IInterestingItemsPlugin interestingItemsPlugin,
            ITradingAccountsService tradingAccountsService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
