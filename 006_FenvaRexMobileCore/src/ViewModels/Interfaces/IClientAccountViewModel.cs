using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The client account data a screen shows, refreshed without blocking it (e.g. after a trade changes it).
    /// </summary>
    public interface IClientAccountViewModel
    {
        Task RefreshInBackgroundAsync();
    }
}
