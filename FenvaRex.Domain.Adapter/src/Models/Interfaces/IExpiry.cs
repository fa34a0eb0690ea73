using System;

namespace FenvaRex.Domain.Adapter.Models.Interfaces
{
    /// <summary>
    /// A cached object that is discarded after its expiry time.
    /// </summary>
    public interface IExpiry
    {
        DateTime ExpiryTime { set; }

        bool IsExpired { get; }
    }
}
