/*
 * Receives method timing callbacks and passes the declaring type name, method name and elapsed
 * time to the methods-info tracking service. Log forwards every call, but the forwarded call takes
 * effect only in builds where PERFORMANCE_CHECK is defined.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Config.Fody
{
    [ModularMonolithMigrationWorkaroundAttribute("Should be moved to separate project. For now is required by runtime.")]
    public static class MethodTimeLogger
    {
        private static readonly IMethodsInfoService MethodsInfoService;

        public static void Log(MethodBase methodBase, TimeSpan elapsed, string message)
        {
            TrackExecution(methodBase, elapsed, message);
        }

        /// <summary>
        /// Because of Conditional, the compiler drops the call in Log unless PERFORMANCE_CHECK is
        /// defined, and Log then does nothing.
        /// </summary>
        [Conditional("PERFORMANCE_CHECK")]
        private static void TrackExecution(MethodBase methodBase, TimeSpan elapsed, string message)
        {
            // DeclaringType can be null, so a null type name is passed rather than throwing. The
            // message argument is not forwarded.
            MethodsInfoService.Track(methodBase.DeclaringType?.FullName, methodBase.Name, elapsed);
        }
    }
}
