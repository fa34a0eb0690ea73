using System;
using System.Threading;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPosition
{
    /// <summary>
    /// The version of the associated stop/limit entries; it goes up once for each update token.
    /// </summary>
    public static class AssociatedPositionsVersionService
    {
        private static int _version;
        private static Guid _lastToken;

        public static int Version => _version;

        public static bool TryUpdateVersion(Guid updateToken)
        {
            if (updateToken == Guid.Empty)
                return false;

            _lastToken = updateToken;
            Interlocked.Increment(ref _version);
            return true;
        }
    }
}
