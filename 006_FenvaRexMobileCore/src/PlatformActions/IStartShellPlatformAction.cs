using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.PlatformActions
{
    public interface IStartShellPlatformAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Run();

        /// <summary>
        /// Opens the page of a push notification kept until the user is in.
        /// </summary>
        Task OpenPendingNotificationPage();
    }
}
