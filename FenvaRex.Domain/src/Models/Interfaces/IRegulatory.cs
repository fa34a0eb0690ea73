using System;
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Read-only regulatory flags and the account creation date for the client; all getters are
    /// marked pure.
    /// </summary>
    public interface IRegulatory
    {
        /// <summary>
        /// Is Client a MiFID Regulator to the Quote
        /// </summary>
        bool IsMiFIDRegulator { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }

        /// <summary>
        /// is Client Personal i/s Profile Document signed (x.MiFIDRegulator == true)
        /// </summary>
        bool IsPiisProvided { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }

        /// <summary>
        /// Get Account Creation Date
        /// </summary>
        DateTime ClientAccountCreationDate { [MethodImpl(MethodImplOptions.NoInlining), Pure]get; }
    }
}
