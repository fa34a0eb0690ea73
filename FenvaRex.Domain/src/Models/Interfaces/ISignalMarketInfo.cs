/*
 * Describes one market offered for a signal: a numeric id, a name that may be null, and favourite
 * state.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ISignalMarketInfo
    {
        int Id { [MethodImpl(MethodImplOptions.NoInlining)]get; }
         
        [CanBeNull]
        string Name { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Both favourite members are nullable, so missing favourite data stays distinct from false
        /// or zero.
        /// </summary>
        bool? MyFavourite { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        int? FavouriteId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
