/*
 * Contract for an in-app log console: it holds message strings, has an on/off flag for each
 * LogType, can be switched on and off and redrawn, and sends the collected logs by email as an
 * awaitable task.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IConsoleWindowService
    {
        IList<string> Logs { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsSendingLogs { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The IDictionary indexer throws KeyNotFoundException for a missing key, so a LogType that
        /// has no entry should be read with TryGetValue.
        /// </summary>
        IDictionary<LogType, bool> SelectedLogs { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetConsoleState(bool isEnabled);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateView();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Log(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task SendEmailWithLogs();
    
        /// <summary>
        /// Hides the console window when a view appears.
        /// </summary>
        void HideConsoleWindow();
    }
}
