namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// What is held on a market and can be closed as one: a single position or a positions aggregate.
    /// </summary>
    public interface IPositionBase
    {
    }
}
