/*
 * A cache of T items keyed by int id, with a MaxAge limit. Reads and writes return
 * ICachedObject<T> wrappers instead of the bare item.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Storages
{
    public interface ICache<T>
    {
        TimeSpan MaxAge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ICachedObject<T> Get(int id);

        /// <summary>
        /// TryAdd, AddOrUpdate and Update each return the wrapped entry. Remove reports by its bool
        /// whether an entry was removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ICachedObject<T> TryAdd(int id, T itemToAdd);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ICachedObject<T> AddOrUpdate(int id, T itemToAdd);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Remove(int id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ICachedObject<T> Update(int id, T itemToUpdate);
    }
}
