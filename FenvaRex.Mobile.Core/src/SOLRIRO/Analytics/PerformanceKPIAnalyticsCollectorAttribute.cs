using System;

namespace SOLRIRO.Analytics
{
    /// <summary>
    /// Marks a method whose run is measured as the named performance KPI; the argument at the given
    /// index is the object the KPI is attached to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PerformanceKPIAnalyticsCollectorAttribute : Attribute
    {
        public PerformanceKPIAnalyticsCollectorAttribute(string kpiEventName, int parameterIndexForKpiIdAttached)
        {
            KpiEventName = kpiEventName;
            ParameterIndexForKpiIdAttached = parameterIndexForKpiIdAttached;
        }

        public string KpiEventName { get; }

        public int ParameterIndexForKpiIdAttached { get; }
    }
}
