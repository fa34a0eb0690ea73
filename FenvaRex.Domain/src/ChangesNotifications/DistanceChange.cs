/*
 * Extends the shared price-change data with a distance value and a ValueMoved marker; both start
 * unset and are filled through the setters.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.ChangesNotifications.Base;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;

    public class DistanceChange : PriceChangeBase
    {
        private IFormattedDecimal _distance;
        private ValueMoved _distanceMoved;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceChange() { }

        /// <summary>
        /// Held as an IFormattedDecimal reference, so it is null until set and consumers must check
        /// before use.
        /// </summary>
        public IFormattedDecimal Distance
        {
            get => this._distance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._distance = value;
        }

        public ValueMoved DistanceMoved
        {
            get => this._distanceMoved;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._distanceMoved = value;
        }
    }
}
