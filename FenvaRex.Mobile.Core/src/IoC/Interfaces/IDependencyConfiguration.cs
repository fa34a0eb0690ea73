/*
 * Declares three setup entry points for dependency registration; the last one,
 * AuthorizedRegistration, receives a username and a session string.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.IoC.Interfaces
{
    public interface IDependencyConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartupRegistration();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AuthorizedRegistration(string username, string session);
    }
}
