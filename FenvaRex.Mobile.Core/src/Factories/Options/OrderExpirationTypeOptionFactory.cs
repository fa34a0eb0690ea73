/*
 * Creates order expiry options that offer two choices, good till cancelled and good till date,
 * each labelled with localized text. Each call gets a new validator from the validator factory,
 * while the timer factory itself is passed to the option. The option is then seeded with the
 * caller's applicability, expiry time and new-order and DMA flags before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    /// <summary>
    /// Builds the order expiry option, with a validator and a timer from their factories.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrderExpirationTypeOptionFactory : IOrderExpirationTypeOptionFactory
    {
        private readonly IOrderExpirationValidatorFactory _validatorFactory;
        /// <summary>
        /// Expiry depends on time, so a timer is provided to keep the option up to date.
        /// </summary>
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderExpirationTypeOptionFactory(
            IOrderExpirationValidatorFactory validatorFactory,
            ITimerWrapperFactory timerWrapperFactory,
            ILocalizationProvider localizationProvider)
        {
            _validatorFactory = validatorFactory;
            _timerWrapperFactory = timerWrapperFactory;
            _localizationProvider = localizationProvider;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IOrderExpirationTypeOption CreateWithCancelledAndTimeOptions(OrderApplicability orderApplicability, string titleKey,
            DateTime? expiryDateTimeUtc, bool isNewOrder, bool isDMA)
        {
            // The keys are the applicability values the option can switch between. The labels are
            // looked up on every call, so they follow the provider's current text rather than text
            // fixed at construction.
            var segments = new Dictionary<OrderApplicability, string>
            {
                { OrderApplicability.GoodTillCancelled, _localizationProvider["OrderExpirationOptionCancelled"] },
                { OrderApplicability.GoodTillDate, _localizationProvider["OrderExpirationOptionTime"] }
            };
            // Create() is called once per option here, so each option gets a validator built for
            // it alone.
            var option = new OrderExpirationTypeOption(titleKey, segments, _validatorFactory.Create(), _timerWrapperFactory);
            // The initial values are applied after construction. The segment labels do not depend
            // on these arguments, so the same two choices appear for new and existing orders.
            option.SetInitialValues(orderApplicability, expiryDateTimeUtc, isNewOrder, isDMA);
            return option;
        }
    }
}
