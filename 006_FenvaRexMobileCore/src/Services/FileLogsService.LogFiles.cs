using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The log files: one per month, named by MonthNamingPattern, with a day suffix once the month's
    /// file is full.
    /// </summary>
    public partial class FileLogsService
    {
        private const string MonthNamingPattern = "yyyy_MM";
        private const string DayNamingPattern = "dd";

        public string GetLogsFromCurrentSession() => ReadLogFiles(file => file.Created.Ticks >= _sessionStartDate);

        public string GetLogsFromPreviousSession() => ReadLogFiles(file => file.Created.Ticks < _sessionStartDate);

        public Task<bool> DoesAnyFileContainLogsAsync() =>
            Task.Run(() =>
            {
                lock (_fileLock)
                {
                    return GetLogFilesInfo().Any(file => new FileInfo(file.FilePath).Length > 0);
                }
            });

        /// <summary>
        /// Deletes every log file (the crash reporter calls it as an exception's report is sent); the month's file
        /// is created again by the next dump.
        /// </summary>
        public void DeleteAllLogsIfAnyException()
        {
            lock (_fileLock)
            {
                GetLogFilesInfo().ForEach(file => File.Delete(file.FilePath));
                _numberOfFiles = 0;
            }
        }

        private string ReadLogFiles(Func<LogFileInfo, bool> belongsToSession)
        {
            var builder = new StringBuilder();
            lock (_fileLock)
            {
                foreach (var file in GetLogFilesInfo().Where(belongsToSession).OrderBy(file => file.Created))
                {
                    builder.Append(File.ReadAllText(file.FilePath));
                }
            }

            return builder.ToString();
        }

        private List<LogFileInfo> GetLogFilesInfo() =>
            Directory.GetFiles(_rootPath, "*" + LogFileExtension)
                .Select(filePath => new LogFileInfo(filePath, File.GetCreationTimeUtc(filePath)))
                .ToList();

        private void CreateLogFilesDirIfNeeded() => Directory.CreateDirectory(_rootPath);

        /// <summary>
        /// Continues the month's file and counts the files already there.
        /// </summary>
        private void UpdateActualLogFileName()
        {
            _currentLogFileName = DateTime.UtcNow.ToString(MonthNamingPattern);
            _numberOfFiles = GetLogFilesInfo().Count;
        }

        private record LogFileInfo(string FilePath, DateTime Created);
    }
}
