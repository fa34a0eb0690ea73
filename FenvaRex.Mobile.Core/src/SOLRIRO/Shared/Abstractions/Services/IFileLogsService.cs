namespace SOLRIRO.Shared.Abstractions.Services
{
    /// <summary>
    /// The current session's entries are written to disk by DumpLogsIntoFile and can be read back
    /// next run.
    /// </summary>
    public interface IFileLogsService {
        void AppendLogEntry(string logEntry);
        void DumpLogsIntoFile();
        void RemovePreviousSession();
        string GetLogsFromPreviousSession();
        string GetLogsFromCurrentSession();

        /// <summary>
        /// Whether any log file (of this session or an earlier one) holds an entry.
        /// </summary>
        Task<bool> DoesAnyFileContainLogsAsync();

        /// <summary>
        /// Deletes every log file; the crash reporter calls it when an exception's report is sent.
        /// </summary>
        void DeleteAllLogsIfAnyException();
    }
}
