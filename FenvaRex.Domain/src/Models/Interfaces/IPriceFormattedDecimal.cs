/*
 * Extends IFormattedDecimal with one more non-null, pure string form of the value, named for
 * superscript display.
 */
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IPriceFormattedDecimal: IFormattedDecimal
    {
		#region Public Properties

        [NotNull]
        string FormattedSuperscriptValue { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }
		#endregion		// Public Properties
    }
}
