/*
 * Serves as the base for a platform console window that collects log lines in memory and tracks
 * which log types are selected. Subclasses supply Log, UpdateView and SetConsoleState. Sending
 * logs flips IsSendingLogs around an email call, and each change of that flag refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Loggers;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract class ConsoleWindowService : IConsoleWindowService
    {
        public IList<string> Logs => _logs;

        public IDictionary<LogType, bool> SelectedLogs => _selectedLogs;

        public bool IsSendingLogs
        {
            get => _isSendingLogs;
            // Every assignment refreshes the view, even if the value is unchanged.
            private set
            {
                _isSendingLogs = value;
                UpdateView();
            }
        }

        private const string LogFileName = "fenvarexlog.txt";
        private readonly IConfigService _configService;
        private readonly IList<string> _logs;
        private readonly IDictionary<LogType, bool> _selectedLogs;
        private bool _isSendingLogs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void Log(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void UpdateView();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void SetConsoleState(bool isEnabled);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConsoleWindowService(IConfigService configService)
        {
            _configService = configService;
            _logs = new List<string>();
            _selectedLogs = CreateDictionaryOfDefaultLogCatsSelected();
        }

        /// <summary>
        /// The log file name is passed to the temporary-file aspect.
        /// </summary>
        [MethodExecAspect]
        [ClearLogsRelatedCommonTemporaryFileAspect(LogFileName)]
        private async Task Send()
        {
            IsSendingLogs = true;
            // The in-memory lines are cleared only when the email call reports success, so after a
            // failure they remain for another try.
            var result = await DevelopmentTestingHelper.Instance.EmailLogs();
            if (result)
                _logs.Clear();
            IsSendingLogs = false;
            UpdateView();
        }

        /// <summary>
        /// Starts with four log types, each unselected.
        /// </summary>
        private static IDictionary<LogType, bool> CreateDictionaryOfDefaultLogCatsSelected()
        {
            return new Dictionary<LogType, bool>
                                       {
                                           {LogType.Crashlytics, false},
                                           {LogType.Automation, false},
                                           {LogType.Performance, false},
                                           {LogType.DataPayload, false}
                                       };
        }
    }
}
