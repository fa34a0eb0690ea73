using FluentValidation.Results;

namespace FenvaRex.Domain.Interfaces.Validators;

/// <summary>
/// The expiry type is restricted to enum-like value types, so the same contract can serve different
/// expiry enums.
/// </summary>
public interface IExpirationProperties<TExpiryType> where TExpiryType : struct, IComparable, IConvertible, IFormattable
{
    DateTime? ExpiryDateTimeUtc { get; set; }

    TExpiryType ExpiryType { get; set; }

    /// <summary>
    /// Used for detecting if we need to show /hide the warning red message
    /// </summary>
    bool IsFooterNoteVisible { get; }
}
