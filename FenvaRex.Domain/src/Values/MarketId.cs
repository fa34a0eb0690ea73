/*
 * Wraps an integer market identifier whose comparison, equality and text form all go through the
 * private Id, with JSON handled by MarketIdConverter.
 */
using Newtonsoft.Json;

namespace FenvaRex.Domain.Values;

[JsonConverter(typeof(MarketIdConverter))]
public record MarketId : IComparable<MarketId>, IEquatable<MarketId>
{
    public MarketId(int id) => Id = id;

    private int Id { get; }

    /// <summary>
    /// A null other gives 1, so null sorts first.
    /// </summary>
    public int CompareTo(MarketId other) => Id.CompareTo(other?.Id);

    public static implicit operator int(MarketId marketId) => marketId.Id;

    /// <summary>
    /// Returns false when other is null.
    /// </summary>
    public virtual bool Equals(MarketId other) => Id == other?.Id;

    protected virtual bool PrintMembers(System.Text.StringBuilder builder) => false;

    public override string ToString() => Id.ToString();
}
