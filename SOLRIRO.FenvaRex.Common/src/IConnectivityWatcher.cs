using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Events;

namespace SOLRIRO.FenvaRex.Common
{
    /// <summary>
    /// Contract for a network connectivity watcher. StartWatching and StopWatching begin and end
    /// watching, and RefreshNetworkState re-reads the state asynchronously. CurrentNetworkAccess
    /// and IsInternetRestricted expose the current result. ConnectivityChanged delivers a new
    /// NetworkAccess wrapped in ConnectivityStatusChangedEventArgs.
    /// </summary>
    public interface IConnectivityWatcher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartWatching();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopWatching();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task RefreshNetworkState();

        NetworkAccess CurrentNetworkAccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsInternetRestricted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        event EventHandler<ConnectivityStatusChangedEventArgs> ConnectivityChanged;
    }
}
