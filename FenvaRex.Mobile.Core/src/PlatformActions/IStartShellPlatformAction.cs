/*
 * A platform action that starts the shell; Run is awaitable.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.PlatformActions
{
    public interface IStartShellPlatformAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Run();
    }
}
