/*
 * A single Clear method for anything whose stored contents can be emptied.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Storages
{
    public interface IClearable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
