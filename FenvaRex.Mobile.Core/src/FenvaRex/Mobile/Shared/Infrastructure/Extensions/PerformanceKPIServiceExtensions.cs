/*
 * Writes attributes onto the KPIs the service reports as running. The action source goes on every
 * running KPI. Other values go only on running KPIs of a given data type, under the name of their
 * enum type. Values are stored as strings and overwrite any earlier value under the same key.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Records an attribute on the KPIs being measured; with none of the kind running nothing is
    /// recorded.
    /// </summary>
    public static class PerformanceKPIServiceExtensions
    {
        /// <summary>
        /// Unlike the other methods, this applies no type filter, so every running KPI gets the
        /// action source.
        /// </summary>
        public static void IfPresentSetActionSource(this IPerformanceKPIService service, ActionSource actionSource)
        {
            foreach (var kpi in service.RunningKpis)
            {
                kpi.Attributes[nameof(ActionSource)] = actionSource.ToString();
            }
        }

        /// <summary>
        /// Stored under the key "InvocationOrigin" on running KPIs of type TData only.
        /// </summary>
        public static void IfPresentSetInvocationOrigin<TData>(this IPerformanceKPIService service, InvocationOrigin invocationOrigin)
            where TData : KPIData =>
            SetAttribute<TData>(service, nameof(InvocationOrigin), invocationOrigin.ToString());

        /// <summary>
        /// For example, PositionDetailOriginKeys.WidgetScreen is stored as "WidgetScreen" under the
        /// key "PositionDetailOriginKeys".
        /// </summary>
        public static void IfPresentSetAttributeValue<TData, TKeys>(this IPerformanceKPIService service, TKeys value)
            where TData : KPIData where TKeys : Enum =>
            SetAttribute<TData>(service, typeof(TKeys).Name, value.ToString());

        /// <summary>
        /// Same key as the method above, with KPIData.NotApplicable as the value.
        /// </summary>
        public static void IfPresentSetAttributeNotApplicable<TData, TKeys>(this IPerformanceKPIService service)
            where TData : KPIData where TKeys : Enum =>
            SetAttribute<TData>(service, typeof(TKeys).Name, KPIData.NotApplicable);

        private static void SetAttribute<TData>(IPerformanceKPIService service, string key, string value) where TData : KPIData
        {
            // OfType skips running KPIs of other types; with none running, the loop does nothing.
            foreach (var kpi in service.RunningKpis.OfType<TData>())
            {
                kpi.Attributes[key] = value;
            }
        }
    }
}
