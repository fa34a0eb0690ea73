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

        FenvaRex.Mobile.Core.Enums.PriceAlertExpirationTypeEnum PriceAlertExpirationTypeEnum { get; }

        /// <summary>
        /// The expiry date of a good-till-date alert.
        /// </summary>
        DateTime? Date { get; }

        /// <summary>
        /// Raised when the expiry type or date changes.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler OnPropertyChanging;

        void Destroy();
    }
}
