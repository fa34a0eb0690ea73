using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Each method returns whether the settings screen could be opened.
    /// </summary>
    public interface ISystemService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> OpenSystemSettings();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> OpenNotificationSettings();

        /// <summary>
        /// Whether the device lets the app show notifications.
        /// </summary>
        bool IsNotificationEnabled();

        /// <summary>
        /// Opens the app's notification page of the device's settings.
        /// </summary>
        void GoToAppSystemNotificationSettings();
    }
}
