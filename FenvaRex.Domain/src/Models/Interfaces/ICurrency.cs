/*
 * Read-only currency details. Implementers must also supply IEquatable<ICurrency>.Equals, so two
 * currencies can be compared directly.
 */
using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICurrency : IEquatable<ICurrency>
    {
        int Id { get; }
        string Description { get; }
        string ISO { get; }
        int DecimalDigits { get; }
        string Symbol { get; }
        string ShortSymbol { get; }
    }
}
