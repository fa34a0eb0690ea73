/*
 * NLog target that forwards only log events carrying an exception to Sentry. The exception is sent
 * with the current session's file logs attached as a UTF-8 logs.txt.
 */
using FenvaRex.Mobile.Core.Config.NLog.Abstractions;
using FenvaRex.Domain.Exceptions;
using NLog;
using NLog.Targets;
using Refit;
using SOLRIRO.Shared.Abstractions.Services;
using System.Text;
using Sentry;

namespace FenvaRex.Mobile.Core.Config.NLog;

[Target("SentryLogTarget")]
public class SentryLogTarget : TargetWithLayoutBase
{
    private readonly IFileLogsService _fileLogsService;

    /// <summary>
    /// Matched by exact runtime type, so subclasses of these exceptions are still reported.
    /// </summary>
    private readonly Type[] _exceptionsToIgnore = 
    { 
        typeof(CiMarketException), 
        typeof(ApiException),
        typeof(CiDraleLiaUpdateNotFoundException),
        typeof(TaskCanceledException)
    };


    public SentryLogTarget(IFileLogsService fileLogsService)
    {
        _fileLogsService = fileLogsService;
    }

    protected override void Write(LogEventInfo logEvent)
    {
        if (logEvent.Exception is null || _exceptionsToIgnore.Contains(logEvent.Exception.GetType()))
        {
            return;
        }

        // The dump runs before the read so that the read sees whatever the dump just wrote.
        _fileLogsService.DumpLogsIntoFile();
        string fileLogs = _fileLogsService.GetLogsFromCurrentSession();

        SentrySdk.CaptureException(logEvent.Exception, scope =>
        {
            scope.AddAttachment(
                Encoding.UTF8.GetBytes(fileLogs),
                "logs.txt");
        });
    }
}
