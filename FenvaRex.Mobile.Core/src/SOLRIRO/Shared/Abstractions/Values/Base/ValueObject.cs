namespace SOLRIRO.Shared.Abstractions.Values.Base;

/// <summary>
/// Represents value object that provides default equality functionality.
/// </summary>
public abstract class ValueObject
{
    /// <summary>
    /// Provides properties by which equality will be checked.
    /// </summary>
    /// <returns>Iteration of equality properties.</returns>
    protected abstract IEnumerable<object?> GetEqualityProperties();

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // Exact runtime type must match, so a derived value object is never equal to its base even
        // with equal properties.
        if (obj == null || obj.GetType() != GetType())
        {
            return false;
        }

        var valueObject = (ValueObject)obj;

        // Properties are compared in order, so GetEqualityProperties must yield them in a stable
        // sequence.
        return GetEqualityProperties().SequenceEqual(valueObject.GetEqualityProperties());
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // XOR of hashes, with null counted as 0. Aggregate without a seed throws if no properties
        // are yielded; equal values in the same order always hash alike.
        return GetEqualityProperties()
            .Select(x => x?.GetHashCode() ?? 0)
            .Aggregate((x, y) => x ^ y);
    }

    /// <summary>
    /// Provides equality operator for this value objects.
    /// </summary>
    /// <param name="left">Left part.</param>
    /// <param name="right">Right part.</param>
    /// <returns>True if equal and false otherwise.</returns>
    protected static bool EqualOperator(ValueObject left, ValueObject right)
    {
        // True when exactly one side is null; two nulls fall through to ReferenceEquals, which
        // treats them as equal.
        if (left == null ^ right == null)
        {
            return false;
        }

        return ReferenceEquals(left, right) || left.Equals(right);
    }

    /// <summary>
    /// Provides un-equality operator for this value objects.
    /// </summary>
    /// <param name="left">Left part.</param>
    /// <param name="right">Right part.</param>
    /// <returns>True if un-equal and false otherwise.</returns>
    protected static bool NotEqualOperator(ValueObject left, ValueObject right)
    {
        return !EqualOperator(left, right);
    }
}
