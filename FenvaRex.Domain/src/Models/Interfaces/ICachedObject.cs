/*
 * A cached value of type T, with its expiry time and an expired flag.
 */
using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICachedObject<T>
    {
        DateTime ExpiryTime { get; }
        T Object { get; }
        bool IsExpired { get; }
    }
}
