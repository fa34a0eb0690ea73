/*
 * Collects log entries, writes them to a file, and returns the logs of the current or the previous
 * session as strings; RemovePreviousSession deletes the earlier one.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IFileLogsService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AppendLogEntry(string logEntry);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DumpLogsIntoFile();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemovePreviousSession();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetLogsFromPreviousSession();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetLogsFromCurrentSession();
    }
}
