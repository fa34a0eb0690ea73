/*
 * Starts App Center crash reporting and ties it to the local file logs. Reports wait for
 * confirmation only while some log file has content, and logs are deleted while a report is
 * sending and after it is sent. A failed send is written to an NLog logger together with the
 * session's logs. HasCrashedLastTime stays false until Start has run.
 */
using SOLRIRO.Shared.Abstractions.Services;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract class CrashAnalyticsService : ICrashAnalyticsService
    {
        /// <summary>
        /// Where these entries end up depends on the NLog configuration for this logger name.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetLogger("Anotar.Custom.Crashlytics");

        protected readonly IConfigService ConfigService;
        private readonly IFileLogsService _fileLogsService;

        protected abstract string AppCenterSecret { get; }

        public bool HasCrashedLastTime { get; private set; }

        protected CrashAnalyticsService(
            IConfigService configService,
            IFileLogsService fileLogsService)
        {
            ConfigService = configService;
            _fileLogsService = fileLogsService;
        }

        /// <summary>
        /// Writes the send failure and the current session's file logs to the NLog crash
        /// logger. This runs on an App Center callback.
        /// </summary>
        private void CrashesOnFailedToSendErrorReport(object sender, FailedToSendErrorReportEventArgs e)
        {
            var logs = _fileLogsService.GetLogsFromCurrentSession();

            var failureReason = e.Exception.GetType().Name;
            if (e.Exception is HttpRequestExceptionEx httpRequestExceptionEx)
            {
                failureReason += $" | Type: {httpRequestExceptionEx.ResponseType}";

                if (!string.IsNullOrEmpty(httpRequestExceptionEx.Response))
                {
                    failureReason += $" | Content: {httpRequestExceptionEx.Response}";
                }
            }

            AnotarLogger.Error($"AppCenter failed to send error report. Reason: {failureReason}. Debug logs: {logs}.");
        }

        public Task Start()
        {
            Register();
            return Task.CompletedTask;
        }

        private void Register()
        {
            // This callback must return a bool at once, so the async check runs on the thread pool
            // and the caller blocks on its Result.
            Crashes.ShouldAwaitUserConfirmation = () => Task.Run(async () => await _fileLogsService.DoesAnyFileContainLogsAsync()).Result;
            Crashes.SendingErrorReport += (_, __) => _fileLogsService.DeleteAllLogsIfAnyException();
            Crashes.SentErrorReport += (_, __) => _fileLogsService.DeleteAllLogsIfAnyException();
            Crashes.FailedToSendErrorReport += CrashesOnFailedToSendErrorReport;

            // The handlers are attached first, so they are already in place when crash handling
            // starts.
            AppCenter.Start(AppCenterSecret, typeof(Crashes));

            // Blocks until App Center answers for the previous session.
            HasCrashedLastTime = Crashes.HasCrashedInLastSessionAsync().Result;
        }
    }
}
