using FenvaRex.Mobile.BackdoorsLog;
using NLog.Targets;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class NLogConstants
    {
        /// <summary>
        /// Target names come from the type names, so renaming a target class renames its configured
        /// target.
        /// </summary>
        public static readonly string FileTargetName = typeof(FileTarget).Name;

        public static readonly string LogConsoleTargetName = typeof(LogConsoleTarget).Name;

        public static readonly string LogDebuggerTargetName = typeof(LogDebuggerTarget).Name;

        /// <summary>
        /// Physical file name comes from the platform log implementation, so it varies per
        /// platform.
        /// </summary>
        public static readonly string LogFileName = BackdoorsLogPlatformImplementation.LogFileNamePhysical;

        /// <summary>
        /// Wildcard that matches every logger name when building rules.
        /// </summary>
        public const string AllLoggersPattern = @"*";

        /// <summary>
        /// Fields are time, upper-case level, GC total memory, thread id, logger, message; an
        /// exception, if any, follows on a new line in full ToString form.
        /// </summary>
        public const string LayoutTemplate = @"${longdate}|${level:uppercase=true}|${gc:property=TotalMemory}|${threadid}|${logger}|${message}${onexception:inner=" +
                                             "\n" +
                                             @"${exception:format=tostring}}";
    }
}
