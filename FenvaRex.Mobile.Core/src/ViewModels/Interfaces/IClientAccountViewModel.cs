using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The client account data a screen shows, refreshed without blocking it (e.g. after a trade changes it).
    /// </summary>
    public interface IClientAccountViewModel
    {
        Task RefreshInBackgroundAsync();

        /// <summary>
        /// The client account the user trades under now.
        /// </summary>
        IClientAccount EffectiveClientAccount { get; }
    }
}
