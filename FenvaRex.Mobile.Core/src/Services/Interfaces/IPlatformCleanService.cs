/*
 * One void, parameterless Clean call for platform code.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IPlatformCleanService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clean();
    }
}
