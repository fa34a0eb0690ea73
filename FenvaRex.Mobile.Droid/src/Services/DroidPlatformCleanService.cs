/*
 * Implements platform cleanup by clearing the recycler view pools of the injected pools manager
 * each time Clean is called.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.Services
{
    public class DroidPlatformCleanService : IPlatformCleanService
    {
        private readonly ICiRecyclerViewPoolsManager _poolsManager;

        public DroidPlatformCleanService(ICiRecyclerViewPoolsManager poolsManager)
        {
            _poolsManager = poolsManager;
        }

        public void Clean()
        {
            _poolsManager.ClearPools();
        }
    }
}
