using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Pools.Interfaces
{
    /// <summary>
    /// The recommendations pool resolved at start; nothing reads it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class RecomendationPool : IRecomendationPool
    {
    }
}
