/*
 * An NLog target that shows each rendered log line in a console window, with the caller prefix
 * removed and calls to the window serialized by a lock.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Config.NLog.Abstractions;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using NLog.Layouts;
using NLog.Targets;

namespace FenvaRex.Mobile.Core.Config.NLog
{
    [Target(nameof(ConsoleWindowTarget))]
    public class ConsoleWindowTarget : TargetWithLayoutBase
    {
        /// <summary>
        /// Greedy and anchored at the start, so on the first line it removes everything up to the
        /// last "Line: ~&lt;digits&gt;."; "a Line: ~12. b Line: ~3. c" leaves " c", trimmed to "c".
        /// Text without the marker passes unchanged.
        /// </summary>
        private const string Pattern = @"^.+Line: ~\d+\.";

        private readonly IConsoleWindowService _consoleWindowService;
        private readonly object _lock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConsoleWindowTarget(IConsoleWindowService consoleWindowService)
        {
            _consoleWindowService = consoleWindowService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Write(LogEventInfo logEvent)
        {
            // The caller prefix up to "Line: ~<n>." is cut off, so the window shows the message
            // itself.
            var message = System.Text.RegularExpressions.Regex.Replace(RenderLogEvent(Layout, logEvent), Pattern, string.Empty).Trim();
            lock (_lock)
            {
                _consoleWindowService.Log(message);
            }
        }
    }
}
