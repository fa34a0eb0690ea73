/*
 * Restarts every injected pool concurrently, unless IsLimitedAccessMetaTraderUserLoggedIn is true,
 * in which case no pool is restarted.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Linq;
using SOLRIRO.Shared.Abstractions.Pools.Interfaces;

namespace FenvaRex.Mobile.Core.Services;

public class RestartablePoolService : IRestartablePoolService
{
    private IList<IRestartablePool> _pools;
    private IUserRepository _userRepository;
    
    public RestartablePoolService(IList<IRestartablePool> pools, IUserRepository userRepository)
    {
        _pools = pools;
        _userRepository = userRepository;
    }
    
    public async Task RestartPools()
    {
        if (_userRepository.IsLimitedAccessMetaTraderUserLoggedIn()) 
        {
            return;
        }

        // WhenAll waits for every restart. If any restart fails, the returned task faults after
        // the others finish. An empty list completes at once.
        await Task.WhenAll(_pools
            .Select(async pool => { await pool.Restart(); })
        );
    }
}
