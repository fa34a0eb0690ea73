/*
 * Restarts the pools asynchronously; callers await the returned task for completion.
 */
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces;

public interface IRestartablePoolService
{
    Task RestartPools();
}
