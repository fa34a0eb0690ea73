/*
 * Holds a value together with an expiry time, which can be moved later to extend or shorten its
 * life.
 */
namespace FenvaRex.Domain.Models
{
    using System;

    using FenvaRex.Domain.Models.Interfaces;

    public class CachedObject<T> : ICachedObject<T>
    {
        private readonly T objectValue;
        private DateTime expiryTime;

        public CachedObject(T value, DateTime expiryTime)
        {
            this.objectValue = value;
            this.expiryTime = expiryTime;
        }

        public DateTime ExpiryTime
        {
            get => this.expiryTime;
            set => this.expiryTime = value;
        }

        public T Object => this.objectValue;

        /// <summary>
        /// Compares against the current UTC time, so the expiry must be given in UTC. At exactly
        /// the expiry instant the object still counts as live.
        /// </summary>
        public bool IsExpired => DateTime.UtcNow > this.expiryTime;
    }
}
