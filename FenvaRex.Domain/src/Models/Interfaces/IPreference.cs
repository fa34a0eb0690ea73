/*
 * Describes a typed preference as a key paired with a value of type T, both annotated as never
 * null.
 */
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IPreference<T>
    {
        [NotNull]
        T Value { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }

        [NotNull]
        string Key { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }
    }
}
