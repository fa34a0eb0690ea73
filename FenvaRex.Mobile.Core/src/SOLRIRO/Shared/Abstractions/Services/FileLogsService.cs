/*
 * Buffers log lines in memory and appends them to text files under the app data Logs directory.
 * Each file is named by a UTC tick count, so its name alone shows whether it belongs to this
 * session (ticks at or after the session start) or to an earlier one. A full buffer of 512 lines
 * is flushed to disk. If that flush finds the current file over about 1 MB, it switches to a new
 * file and keeps at most two files for this session. The memory lock guards the buffer; the file
 * lock guards file writes, the current file name and rollover.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.Shared.Abstractions.Services
{
    [ManualIoCRegistration]
    public class FileLogsService : IFileLogsService
    {
        private const int MemoryCapacity = 512;
        private const int MaxNumberOfLogFiles = 2;
        private const double MaxLogSizeInFile = 1e+6; // 1MB
        private const string LogFileExtension = ".txt";
        private const string LogsDirectory = "Logs";
        private readonly string _rootPath;
        private readonly List<string> _logsInMemory;
        private readonly object _memoryLock = new object();
        private readonly object _fileLock = new object();
        private readonly long _sessionStartDate;
        private string _currentLogFileName;
        private int _numberOfFiles;

        public FileLogsService(IFileSystemInfo fileSystemInfo)
        {
            _rootPath = Path.Combine(fileSystemInfo.AppDataDirectory, LogsDirectory);
            _logsInMemory = new List<string>(MemoryCapacity);
            _numberOfFiles = 1;
            _sessionStartDate = DateTime.UtcNow.Ticks;
            _currentLogFileName = _sessionStartDate.ToString() + LogFileExtension;

            if (!Directory.Exists(_rootPath))
            {
                Directory.CreateDirectory(_rootPath);
            }
        }

        private string CurrentLogFilePath => Path.Combine(_rootPath, _currentLogFileName);

        public void AppendLogEntry(string logEntry)
        {
            List<string> logsToDump = null;

            lock (_memoryLock)
            {
                _logsInMemory.Add(logEntry);
                // Example: the 512th buffered entry reaches capacity, so the buffer is copied and
                // cleared under the memory lock. The copy is written outside that lock, so other
                // threads can keep appending during file I/O.
                if (_logsInMemory.Count >= MemoryCapacity)
                {
                    logsToDump = _logsInMemory.ToList();
                    _logsInMemory.Clear();
                }
            }


            if (logsToDump != null)
            {
                DumpLogsIntoFile(logsToDump);

            }
        }

        /// <summary>
        /// Unlike the capacity flush, this public flush never rolls over to a new file. With an
        /// empty buffer it still opens the current file, and creates an empty one if it is absent.
        /// </summary>
        public void DumpLogsIntoFile()
        {
            List<string> logsToDump;
            lock (_memoryLock)
            {
                logsToDump = _logsInMemory.ToList();
                _logsInMemory.Clear();
            }
            lock (_fileLock)
            {
                File.AppendAllLines(CurrentLogFilePath, logsToDump);
            }
        }

        public void RemovePreviousSession()
        {
            if (!Directory.Exists(_rootPath))
                return;

            Directory.GetFiles(_rootPath)
                    .Where(IsFromPreviousSession)
                    .ToList()
                    .ForEach(File.Delete);
        }

        public string GetLogsFromPreviousSession()
        {
            return GetLogs(IsFromPreviousSession);
        }

        public string GetLogsFromCurrentSession()
        {
            lock (_fileLock)
            {
                return GetLogs(IsFromCurrentSession);
            }
        }

        public Task<bool> DoesAnyFileContainLogsAsync() =>
            Task.Run(() => Directory.Exists(_rootPath) && Directory.GetFiles(_rootPath).Any(file => new FileInfo(file).Length > 0));

        public void DeleteAllLogsIfAnyException()
        {
            lock (_fileLock)
            {
                if (!Directory.Exists(_rootPath))
                    return;

                Directory.GetFiles(_rootPath).ToList().ForEach(File.Delete);
            }
        }

        private void DumpLogsIntoFile(List<string> logs)
        {
            lock (_fileLock)
            {
                ChangeCurrentLogFileNameIfNeeded();
                File.AppendAllLines(CurrentLogFilePath, logs);
            }
        }

        private void ChangeCurrentLogFileNameIfNeeded()
        {
            var file = new FileInfo(CurrentLogFilePath);

            if (!file.Exists)
                return;

            if (file.Length <= MaxLogSizeInFile)
                return;

            // Ticks taken now are at or after the session start, so the new file counts as part of
            // the current session for IsFromCurrentSession and the rollover cleanup.
            _currentLogFileName = DateTime.UtcNow.Ticks.ToString() + LogFileExtension;
            _numberOfFiles++;

            RemoveOldestFileIfNeeded();
        }

        private string GetLogs(Func<string, bool> selectSession)
        {
            if (!Directory.Exists(_rootPath))
                return string.Empty;

            var builder = new StringBuilder();

            // Files are joined in directory listing order, with no sort by tick, and a line break
            // follows each file.
            Directory.GetFiles(_rootPath)
                .Where(selectSession)
                .ToList()
                .ForEach(x => builder.AppendLine(File.ReadAllText(x)));

            return builder.ToString();

        }

        private void RemoveOldestFileIfNeeded()
        {
            // Example: the first rollover raises the count from 1 to 2 and deletes nothing. The
            // second raises it to 3, above the limit of 2, so the current-session file with the
            // smallest tick name is deleted and the count returns to 2.
            if (_numberOfFiles <= MaxNumberOfLogFiles)
                return;

            var oldestLogFile =
                Directory.GetFiles(_rootPath)
                    .Where(IsFromCurrentSession)
                    .OrderBy(GetTicksFromFileName)
                    .FirstOrDefault();

            if (oldestLogFile != null)
            {
                File.Delete(oldestLogFile);
            }

            _numberOfFiles--;
        }

        private bool IsFromCurrentSession(string x)
        {
            return GetTicksFromFileName(x) >= _sessionStartDate;
        }

        private bool IsFromPreviousSession(string x)
        {
            return GetTicksFromFileName(x) < _sessionStartDate;
        }

        /// <summary>
        /// Every file in the Logs directory must be named by a tick count. Any other name makes
        /// long.Parse throw, which fails the methods that list the directory.
        /// </summary>
        private static long GetTicksFromFileName(string x) => long.Parse(Path.GetFileNameWithoutExtension(x));
    }
}
