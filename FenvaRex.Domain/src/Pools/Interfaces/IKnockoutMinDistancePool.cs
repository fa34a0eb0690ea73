namespace FenvaRex.Domain.Pools.Interfaces
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using FenvaRex.Domain.Models.Interfaces;

    /// <summary>
    /// Holds the minimum knockout distance for the current market; the pool can be suspended.
    /// </summary>
    public interface IKnockoutMinDistancePool :
        IPool,
        IGet<IMarketKnockoutMinDistance>,
        ISuspendablePool
    {
        /// <summary>
        /// Raised after a new minimum distance has been loaded.
        /// </summary>
        event EventHandler MinDistanceRefreshed;

        /// <summary>
        /// Changes the market, which leads to a fresh minimum distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task SetMarket(
            string marketId);

        /// <summary>
        /// The minimum knockout distance of the market given, when it is the market the pool holds; none otherwise.
        /// </summary>
        decimal? GetMinDistanceFor(int marketId);

        /// <summary>
        /// Drops the minimum distance held for the market given, so it is not used stale.
        /// </summary>
        void Clear(int marketId);
    }
}
