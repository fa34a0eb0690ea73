namespace FenvaRex.Domain.Enums
{
    public enum TimeSpanType
    {
        /// <summary>
        /// Each member names a time span, not a length. Values run from 0 to 14, so append new
        /// members after 14.
        /// </summary>
        KnockoutMinDistanceCacheValidity = 0,
        PerformanceAnalyticsTokenValidity = 1,
        DraleliaUpdateProcessingThrottling = 2,
        DraleliaUpdateDeliveryCheckInterval = 3,
        DraleliaMaxWaitTimeForUpdate = 4,
        SubscriptionDelay = 5,
        SubscriptionManagerWaitingPeriodBeforeRemovingSubscription = 6,
        CurrencyRatesLoadDelay = 7,
        PerformanceKPIExpiration = 8,
        PositionsAggregatePOPropertyChangedThrottling = 9,
        ChartSettingsUpdateInterval = 10,
        ExpiryMaxTimerInterval = 11,
        RfqAcceptanceCriticalTime = 12,
        TypingDebounceDelay = 13,
        TryAgainInverval = 14
    }
}
