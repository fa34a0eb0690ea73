/*
 * Immutable event data carrying the NetworkAccess value that
 * IConnectivityWatcher.ConnectivityChanged reports, fixed at construction and read through the
 * NetworkAccess property.
 */
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common.Enums;

namespace SOLRIRO.FenvaRex.Common.Events
{
    public class ConnectivityStatusChangedEventArgs : EventArgs
    {
        private readonly NetworkAccess _networkAccess;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectivityStatusChangedEventArgs(NetworkAccess networkAccess)
        {
            _networkAccess = networkAccess;
        }

        public NetworkAccess NetworkAccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _networkAccess; }
        }
    }
}
