/*
 * Heartbeat event data holding an optional current date and an origin, built empty and filled
 * through setters.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.ChangesNotifications.Interfaces;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Interfaces.ChangesNotifications;

    public class HeartbeatChange : EventArgs, ICloneable<HeartbeatChange>, ISnapshot, IOriginAware
    {
        private DateTime? _currentDate;
        private Origin _origin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeartbeatChange() { }

        /// <summary>
        /// Nullable, so a heartbeat can arrive without a date.
        /// </summary>
        public DateTime? CurrentDate
        {
            get => this._currentDate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._currentDate = value;
        }

        public Origin Origin
        {
            get => this._origin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._origin = value;
        }

        /// <summary>
        /// Same rule as the order change: true only for Origin.API, whatever CurrentDate holds.
        /// </summary>
        public bool ShouldKeepSnapshotAlive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._origin == Origin.API;
        }
    
        /// <summary>
        /// Copies both fields into a new instance, so changing the clone's properties leaves the
        /// original untouched.
        /// </summary>
        public HeartbeatChange Clone() => (HeartbeatChange)MemberwiseClone();
    }
}
