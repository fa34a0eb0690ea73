using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Charts.Interfaces
{
    /// <summary>
    /// Owns the chart instances the screens create.
    /// </summary>
    public interface IChartsLifecycleManager
    {
        void Clear();

        Task ClearChartsInstancesAsync();
    }
}
