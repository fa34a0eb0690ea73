/*
 * Three read-only strings about the running app: a version string, a key and comments; callers
 * cannot set any of them.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Application.Interfaces
{
    public interface IApplicationInfoProvider
    {
        string VersionString { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        string AppKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        string AppComments { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
