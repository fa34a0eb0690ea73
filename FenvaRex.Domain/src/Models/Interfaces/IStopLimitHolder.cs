using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Optional knockout, limit and stop requests attached to an order; each is null when that kind
    /// is not specified, and knockout uses the same request type as stop.
    /// </summary>
    public interface IStopLimitHolder
    {
        /// <summary>
        /// Gets the request if there is knockout specified or <see langword="null"/> in other cases.
        /// </summary>
        /// <value>The request object or <see langword="null"/>.</value>
        [CanBeNull] IStopRequest KnockoutRequest { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the request if there is limit specified or <see langword="null"/> in other cases.
        /// </summary>
        /// <value>The request object or <see langword="null"/>.</value>
        [CanBeNull] ILimitRequest LimitRequest { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the request if there is stop specified or <see langword="null"/> in other cases.
        /// </summary>
        /// <value>The request object or <see langword="null"/>.</value>
        [CanBeNull] IStopRequest StopRequest { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
