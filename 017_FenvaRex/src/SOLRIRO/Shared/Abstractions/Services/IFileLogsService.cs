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
    }
}
