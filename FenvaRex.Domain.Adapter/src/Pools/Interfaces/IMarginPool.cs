using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    /// <summary>
    /// Holds the client account margin; it is loaded on initialize and replaced on refresh.
    /// </summary>
    public interface IMarginPool : IPool, ITasksSafeOperator, IGet<IMargin>
    {
    }
}
