using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.Analytics;

namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    /// <summary>
    /// The properties of one analytics event.
    /// </summary>
    public interface IAnalyticsParams
    {
        IReadOnlyDictionary<AnalyticsParamKeys, object> Values { get; }
    }

    /// <summary>
    /// Collects an event's properties; a key added twice keeps its last value.
    /// </summary>
    public interface IAnalyticsParamsBuilder
    {
        IAnalyticsParamsBuilder Add(AnalyticsParamKeys key, object value);

        IAnalyticsParams Build();
    }
}
