/*
 * Supplies the client preference keys as a List<string>, all returned by a single call.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IClientPreferencesKeysProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<string> GetKeys();
    }
}
