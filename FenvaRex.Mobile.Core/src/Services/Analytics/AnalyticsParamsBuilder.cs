/*
 * Collects an event's properties by key in one dictionary, and the same object serves as the built
 * params, so the builder and its result share that state.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Analytics
{
    public class AnalyticsParamsBuilder : IAnalyticsParamsBuilder, IAnalyticsParams
    {
        private readonly Dictionary<AnalyticsParamKeys, object> _values = new Dictionary<AnalyticsParamKeys, object>();

        public IReadOnlyDictionary<AnalyticsParamKeys, object> Values => _values;

        public IAnalyticsParamsBuilder Add(AnalyticsParamKeys key, object value)
        {
            _values[key] = value;
            return this;
        }

        /// <summary>
        /// Returns this same instance, so any Add made after Build also changes the params already
        /// handed out.
        /// </summary>
        public IAnalyticsParams Build() => this;
    }
}
