/*
 * Declares an expiration option keyed by an enum-like struct type. It combines expiration
 * properties, option change events and dirty-state tracking with an error text, a footer note, an
 * optional maximum date and validation.
 */
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Options.Interfaces;

public interface IExpirationTypeOption<TExpiryType> : IExpirationProperties<TExpiryType>, ITransactionOption, IDirtyStateOwner
    where TExpiryType : struct, IComparable, IConvertible, IFormattable
{
    string Error { get; set; }

    /// <summary>
    /// Maps each expiry type value to a string.
    /// </summary>
    Dictionary<TExpiryType, string> Segments { get; }

    string FooterNote { get; }

    DateTime? MaximumDate { get; }

    bool Validate();
}
