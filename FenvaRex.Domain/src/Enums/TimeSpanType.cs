namespace FenvaRex.Domain.Enums
{
    public enum TimeSpanType
    {
        /// <summary>
        /// Members 0 to 14 name a time span, not a length; 15 to 25 name chart-interval lengths.
        /// Values run from 0 to 25, so append new
        /// members after 25.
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
        TryAgainInverval = 14,
        OneMinute = 15,
        TwoMinutes = 16,
        FiveMinutes = 17,
        TenMinutes = 18,
        FifteenMinutes = 19,
        HalfHour = 20,
        OneHour = 21,
        FourHours = 22,
        EightHours = 23,
        Day = 24,
        Week = 25
    }
}
