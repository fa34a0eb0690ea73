using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IOrderExpirationTypeOptionFactory
    {
        /// <summary>
        /// An expiry option offering "good till cancelled" and "good till a time", starting from the
        /// order's applicability and UTC expiry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderExpirationTypeOption CreateWithCancelledAndTimeOptions(OrderApplicability orderApplicability, string titleKey,
            DateTime? expiryDateTimeUtc, bool isNewOrder, bool isDMA);
    }
}
