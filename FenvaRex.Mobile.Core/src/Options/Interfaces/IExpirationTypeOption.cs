/*
 * Generic expiry option for a transaction. It offers labelled segments for each expiry type, a
 * footer note, an optional maximum date and an error message, and Validate checks the current
 * choice. It is disposable, and it tracks a dirty state through IDirtyStateOwner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The struct, IComparable, IFormattable and IConvertible constraints admit enum types such as
    /// OrderApplicability and AlertExpiry.
    /// </summary>
    public interface IExpirationTypeOption<TExpiryType> : IExpirationProperties<TExpiryType>, ITransactionOption, IDisposable, IDirtyStateOwner where TExpiryType:struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Settable, so the error text can be written and cleared from outside the option.
        /// </summary>
        string Error { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Maps each expiry type to the label text shown for it.
        /// </summary>
        Dictionary<TExpiryType, string> Segments { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string FooterNote { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        DateTime? MaximumDate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Returns whether the current choice passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Validate();
    }
}
