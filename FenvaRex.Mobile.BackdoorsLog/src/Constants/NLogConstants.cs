/*
 * String constants for the backdoor log: a tag, a logger-name wildcard and an NLog layout
 * template.
 */
namespace FenvaRex.Mobile.BackdoorsLog.Constants
{
    static class NLogConstants
    {
        internal const string BackdoorLogTag = "[BackdoorLog]";

        internal const string AllLoggersPattern = "*";

        /// <summary>
        /// Pipe-separated fields, with exception text added on a new line only when an exception is
        /// attached.
        /// </summary>
        internal const string LayoutTemplate = "${longdate}|${level:uppercase=true}|${gc:property=TotalMemory}|${threadid}|${logger}|${message}${onexception:inner=\n${exception:format=tostring}}";
    }
}
