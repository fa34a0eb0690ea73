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

        public static readonly string LogConsoleTargetName = typeof(ConsoleTarget).Name;

        public static readonly string LogDebuggerTargetName = typeof(DebuggerTarget).Name;

        /// <summary>
        /// One physical file name for every platform (the per-platform name came from a backdoors
        /// log platform implementation the tree does not have).
        /// </summary>
        public static readonly string LogFileName = "FenvaRexLog.txt";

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
