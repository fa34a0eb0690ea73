using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    public class RecentMarketSearchesService : IRecentMarketSearchesService
    {
        /// <summary>
        /// The recent searches list shows at most five markets.
        /// </summary>
        private const int MaxCountOfMarketsVisibleOnRecentSearches = 5;

        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecentMarketSearchesService(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMarketSearch(int marketId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
        }
    }
}
