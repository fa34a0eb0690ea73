/*
 * Builds a price-alert expiration option that offers two expiry types, GTC and GTD, each labelled
 * with localized text. Each call gets a fresh validator along with the shared timer wrapper
 * factory. The option starts on GTC and is given a date worked out from the caller's default
 * expiry period.
 */
namespace FenvaRex.Mobile.Core.Factories.Options
{
    using Domain.Adapter.Factories.Interfaces;
    using Common;
    using Enums;
    using Localization.Interfaces;
    using Options;
    using Options.Interfaces;
    using System.Runtime.CompilerServices;
    using Validators.Interfaces;

    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class PriceAlertExpirationTypeOptionFactory : IPriceAlertExpirationTypeOptionFactory
    {
        private readonly IPriceAlertExpirationValidatorFactory _validatorFactory;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly ILocalizationProvider _localizationProvider; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertExpirationTypeOptionFactory(IPriceAlertExpirationValidatorFactory validatorFactory,
                                ITimerWrapperFactory timerWrapperFactory, ILocalizationProvider localizationProvider)
        {
            _validatorFactory = validatorFactory;
            _timerWrapperFactory = timerWrapperFactory;
            _localizationProvider = localizationProvider;
        } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FenvaRex.Mobile.Core.Options.Interfaces.IPriceAlertExpirationTypeOption CreateFromDefaultValue(int defaultExpiryPeriod)
        {
            // The two segment labels are looked up through the localization provider on every
            // call, keyed by expiry type, so the option holds exactly these two choices.
            var segments = new System.Collections.Generic.Dictionary<FenvaRex.Domain.Enums.AlertExpiry, string>
            {
                { FenvaRex.Domain.Enums.AlertExpiry.GTC, _localizationProvider["PriceAlertExpirationOptionCancelled"] },
                { FenvaRex.Domain.Enums.AlertExpiry.GTD, _localizationProvider["PriceAlertExpirationOptionDate"] }
            };
            var option = new FenvaRex.Mobile.Core.Options.PriceAlertExpirationTypeOption("PriceAlertExpirationTitle", segments, _validatorFactory.Create(), _timerWrapperFactory);
            // The date is the current UTC date at midnight plus defaultExpiryPeriod days. On UTC
            // day D, 7 gives D+7 at 00:00, 0 gives D itself, and a negative value gives a past
            // day. The time of day is dropped before adding, so the result never carries the
            // current time.
            option.SetInitialValues(FenvaRex.Domain.Enums.AlertExpiry.GTC, System.DateTime.UtcNow.Date.AddDays(defaultExpiryPeriod));
            return option;
        }
    }
}
