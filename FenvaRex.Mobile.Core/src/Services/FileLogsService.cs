/*
 * Buffers log lines in memory and appends them in batches to text files under a Logs folder,
 * rotating the files by name and by count. AppendLogEntry adds to the in-memory list under one
 * lock and flushes when 512 entries are held. DumpLogsIntoFile can also be called directly to
 * flush whatever is buffered. A flush takes a snapshot under the memory lock and does all file
 * work under a separate file lock, so appenders are not held up by disk writes. The current file
 * name and the file count are shared state, read and changed only inside the file lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;
namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public partial class FileLogsService : IFileLogsService
    {
        #region Fields

        private const int MemoryCapacity = 512;
        private const int MaxNumberOfLogFiles = 2;
        /// <summary>
        /// Compared with the file length in bytes: a month file at or above 1,000,000 bytes sends
        /// later writes to a file named by month and day.
        /// </summary>
        private const double MaxLogSizeInFile = 1000_000; // 1 Mb

        private const string LogFileExtension = ".txt";
        private const string LogsDirectory = "Logs";

        private readonly string _rootPath;
        /// <summary>
        /// UTC ticks taken at construction; RemovePreviousSession deletes files created before this
        /// moment.
        /// </summary>
        private readonly long _sessionStartDate;
        private readonly List<string> _logsInMemory;

        private readonly object _memoryLock;
        private readonly object _fileLock;

        private string _currentLogFileName;
        /// <summary>
        /// Increased when a log file is created and decreased when the oldest is deleted; at
        /// MaxNumberOfLogFiles a newly created file first causes the oldest to be removed.
        /// </summary>
        private int _numberOfFiles;

        #endregion

        #region Constructor

        public FileLogsService(IFileSystemInfo fileSystemInfo)
        {
            _memoryLock = new object();
            _fileLock = new object();
            _logsInMemory = new List<string>();

            _sessionStartDate = DateTime.UtcNow.Ticks;

            var defaultDir = fileSystemInfo.DefaultDirectory; 
            _rootPath = Path.Combine(defaultDir, LogsDirectory);

            // The directory must exist before any flush creates a file in it.
            CreateLogFilesDirIfNeeded();
            UpdateActualLogFileName();
        }

        #endregion

        #region Public Members

        public void AppendLogEntry(string logEntry)
        {
            bool capacityReached;
            lock (_memoryLock)
            {
                // logEntry must not be null, since Trim is called on it. Surrounding line breaks
                // are dropped here because the flush adds one line ending per entry.
                logEntry = logEntry.Trim();
                _logsInMemory.Add(logEntry);
                capacityReached = _logsInMemory.Count == MemoryCapacity;
            }
            
            // The count is read inside the lock, so each fill to capacity is seen by exactly one
            // thread.
            if (capacityReached)
            {
                DumpLogsIntoFile();
            }
        }

        public void DumpLogsIntoFile()
        {
            var logsInMemoryClone = new List<string>();
        
            lock (_memoryLock)
            {
                if (_logsInMemory.Count > 0)
                {
                    logsInMemoryClone.AddRange(_logsInMemory);
                    _logsInMemory.Clear();
                }
            }
            
            // An empty buffer touches no file, so the file lock is not taken.
            if (logsInMemoryClone.Count > 0)
            {
                DumpLogsIntoFile(logsInMemoryClone);
            }
        }

        public void RemovePreviousSession()
        {
            lock (_fileLock)
            {
                var files = GetLogFilesInfo();
                // Only files created before this instance started are removed; files of the
                // current session stay.
                var filesToRemove = files.FindAll(x => x.Created.Ticks < _sessionStartDate);
        
                foreach (var fileInfo in filesToRemove)
                {
                    File.Delete(fileInfo.FilePath);
                }
            }
        }
        
        #endregion

        #region Private Members

        private string CurrentLogFilePath => Path.Combine(_rootPath, $"{_currentLogFileName}{LogFileExtension}");

        private void DumpLogsIntoFile(List<string> logs)
        {
            // The text is built before taking the file lock to keep the locked section short.
            var builder = new StringBuilder();
            logs.ForEach(x => builder.AppendLine(x));

            lock (_fileLock)
            {
                // Must run before the existence check so that the check and the write both use the
                // rotated name.
                ChangeCurrentLogFileNameIfNeeded();

                if (!File.Exists(CurrentLogFilePath))
                {
                    File.Create(CurrentLogFilePath).Close();
                    // The new file already exists when the oldest is looked up. With a count of 2,
                    // a third file is created, the oldest is deleted (count 1), and the increment
                    // brings the count back to 2.
                    RemoveOldestFileIfNeeded();
                    _numberOfFiles++;
                }

                // Cannot add logs if they came from previous session
                if (_currentLogFileName == DateTime.UtcNow.ToString(MonthNamingPattern) ||
                    _currentLogFileName == $"{DateTime.UtcNow.ToString(MonthNamingPattern)}_{DateTime.UtcNow.ToString(DayNamingPattern)}")
                {
                    using (var file = new StreamWriter(CurrentLogFilePath, true))
                    {
                        file.Write(builder.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the current month's name on every call, then moves to the month-and-day name
        /// when the month file has reached the size limit; the day file's own size is not checked
        /// here.
        /// </summary>
        private void ChangeCurrentLogFileNameIfNeeded()
        {
            var newLogFileName = DateTime.UtcNow.ToString(MonthNamingPattern);
            
            // New log needed
            if (!string.Equals(newLogFileName, _currentLogFileName))
            {
                _currentLogFileName = newLogFileName;
            }
            
            // We already have created a file, but the file size is already > 1Mb
            var fileInfo = new FileInfo(CurrentLogFilePath);
            if (fileInfo.Exists && fileInfo.Length >= MaxLogSizeInFile)
            {
                _currentLogFileName = $"{DateTime.UtcNow.ToString(MonthNamingPattern)}_{DateTime.UtcNow.ToString(DayNamingPattern)}";
            }
        }

        private void RemoveOldestFileIfNeeded()
        {
            // Deletion happens only on the exact count.
            if (_numberOfFiles == MaxNumberOfLogFiles)
            {
                var allFiles = GetLogFilesInfo();

                var min = DateTime.MaxValue;
                var minIndex = 0;

                // Linear scan for the earliest Created time; on ties the first file found wins
                // because the comparison is strict.
                for (var i = 0; i < allFiles.Count; i++)
                {
                    if (allFiles[i].Created < min)
                    {
                        min = allFiles[i].Created;
                        minIndex = i;
                    }
                }

                File.Delete(allFiles[minIndex].FilePath);
                _numberOfFiles--;
            }
        }

        #endregion
    }
}
