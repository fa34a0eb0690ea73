using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Pools.Interfaces
{
    /// <summary>
    /// The spread-betting pool resolved at start; nothing reads it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class SpreadBettingPool : ISpreadBettingPool
    {
    }
}
