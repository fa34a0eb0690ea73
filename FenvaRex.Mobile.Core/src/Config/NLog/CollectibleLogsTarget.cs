/*
 * Renders each log event that NLog passes to this target with the target's layout, then appends
 * the resulting line through the file logs service. No filtering happens here, so the logging
 * rules alone decide which events arrive.
 */
using SOLRIRO.Shared.Abstractions.Services;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Config.NLog.Abstractions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using NLog.Targets;

namespace FenvaRex.Mobile.Core.Config.NLog
{
    /// <summary>
    /// NLog target that passes events to the file logs service so logs can be collected.
    /// </summary>
    [Target(nameof(CollectibleLogsTarget))]
    public class CollectibleLogsTarget : TargetWithLayoutBase
    {
        private readonly IFileLogsService _fileLogsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CollectibleLogsTarget(IFileLogsService fileLogsService)
        {
            _fileLogsService = fileLogsService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Write(LogEventInfo logEvent)
        {
            // Rendering happens before the append, so the stored line follows the layout's format
            // rather than the raw message.
            _fileLogsService.AppendLogEntry(RenderLogEvent(Layout, logEvent));
        }
    }
}
