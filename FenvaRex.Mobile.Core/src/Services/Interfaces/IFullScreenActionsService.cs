using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SOLRIRO.Shared.Abstractions.Enums;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Core side of the full-screen actions, which picks content by action type.
    /// </summary>
    public interface IFullScreenActionsService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Show(FullScreenActionType type);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Hide();

        /// <summary>
        /// Drops the full-screen state (hides what is shown).
        /// </summary>
        void ReleaseFullScreenProvider();
    }
}
