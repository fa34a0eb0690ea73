/*
 * Builds price alerts either from explicit settings or from an AlertStateChange.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IPriceAlertFactory
    {
        /// <summary>
        /// expiryDate is nullable and is given next to the AlertExpiry value. The notification
        /// method is nullable too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPriceAlert Create(int alertId, IMarket market, Direction direction, AlertCriterion criterion,
            decimal fillRate,
            AlertExpiry expiry, DateTime? expiryDate, string emailAddress, AlertNotificationMethod? alertNotificationMethod);

        /// <summary>
        /// Returns a Task and takes no market. The overload below takes the market as well and
        /// returns the alert directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPriceAlert> Create(AlertStateChange alertStateChange);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IPriceAlert Create(AlertStateChange alertStateChange, IMarket market);
    }
}
