/*
 * Expiry option for orders, with OrderApplicability as the expiry type. It also carries order
 * expiry properties and acts as a named IOption. Beyond the base option it adds DMA and new-order
 * flags, a visible calendar flag, and a way to set the expiry date. Setting the initial values
 * supplies all of these in one call.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    public interface IOrderExpirationTypeOption : IExpirationTypeOption<OrderApplicability>, IOrderExpirationProperties, IOption
    {
        /// <summary>
        /// A default interface implementation fixes the option name to the shared expiration
        /// constant, so an implementer need not supply it.
        /// </summary>
        string IOption.Name => Constants.Options.Expiration;

        bool IsDMA { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsNewOrder { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Redeclaring it hides the MaximumDate inherited from IExpirationTypeOption, so callers
        /// that go through this interface bind to this member.
        /// </summary>
        DateTime? MaximumDate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Whether the expiry's calendar is shown (a good-till-date order).
        /// </summary>
        bool IsOrderExpirationCalendarVisible { get; set; }

        /// <summary>
        /// Sets the expiry the calendar shows.
        /// </summary>
        void SetExpirationDateTime(DateTime? expirationDateTimeUtc);

        /// <summary>
        /// Takes the applicability, the UTC expiry, and the new-order and DMA flags in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetInitialValues(OrderApplicability orderApplicability, DateTime? expiryDateTimeUtc, bool isNewOrder, bool isDMA);
    }
}
