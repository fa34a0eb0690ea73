/*
 * Describes a spread as a raw decimal Value together with a non-null, pure string form of it.
 */
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ISpread
    {
      decimal Value { [MethodImpl(MethodImplOptions.NoInlining)]get; }

      [NotNull]
      string FormattedValue { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }
    }
}
