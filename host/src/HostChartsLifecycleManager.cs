using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's charts: it draws none, so there are no chart instances to clear.
    /// </summary>
    public class HostChartsLifecycleManager : IChartsLifecycleManager
    {
        public void Clear()
        {
        }

        public Task ClearChartsInstancesAsync() => Task.CompletedTask;
    }
}
