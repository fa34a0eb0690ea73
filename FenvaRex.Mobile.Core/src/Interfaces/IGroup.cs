/*
 * Exposes a group's reference-type items as a read-only enumerable sequence.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IGroup<T>
        where T : class
    {
        IEnumerable<T> Items { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
