/*
 * Declares shared domain enums for trade direction, named time-span keys and an on/off toggle.
 */
namespace FenvaRex.Domain.Enums
{
    public enum Direction
    {
        Buy,
        Sell
    }

    /// <summary>
    /// Keys passed to ITimeSpanProvider.GetTimeSpanFor, which supplies each key's actual duration.
    /// </summary>
    public enum TimeSpanType
    {
        KnockoutMinDistanceCacheValidity,
        PerformanceAnalyticsTokenValidity,
        DraleliaUpdateProcessingThrottling,
        DraleliaUpdateDeliveryCheckInterval,
        DraleliaMaxWaitTimeForUpdate,
        SubscriptionDelay,
        SubscriptionManagerWaitingPeriodBeforeRemovingSubscription,
        CurrencyRatesLoadDelay,
        PositionsAggregatePOPropertyChangedThrottling,
        ExpiryMaxTimerInterval,
        RfqAcceptanceCriticalTime,
        TypingDebounceDelay,
        TryAgainInterval,
    }

    public enum ToggleState
    {
        On,
        Off
    }
}
