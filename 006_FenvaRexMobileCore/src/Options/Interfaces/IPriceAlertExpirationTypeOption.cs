using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The price alert expiry option.
    /// </summary>
    public interface IPriceAlertExpirationTypeOption : IExpirationTypeOption<AlertExpiry>, IPriceAlertExpirationProperties
    {
        /// <summary>
        /// Sets the starting expiry; the date is in UTC and may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetInitialValues(AlertExpiry alertExpiry, DateTime? expiryDateTimeUtc);
    }
}
