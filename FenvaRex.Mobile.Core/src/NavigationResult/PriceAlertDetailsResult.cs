/*
 * Reports how a price alert details screen closed: whether the alert should be deleted, and which
 * alert it is. The arguments (true, 5) and (false, null) are both accepted, while (true, null)
 * throws ArgumentNullException.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using System;

namespace FenvaRex.Mobile.Core.NavigationResult
{
    public class PriceAlertDetailsResult : IPriceAlertDetailsResult
    {
        private readonly bool _deleteAlert;
        private readonly int? _alertId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertDetailsResult(bool deleteAlert, int? alertId)
        {
            _deleteAlert = deleteAlert;
            // The delete flag is assigned first because the id may be null only when not deleting.
            _alertId     = _deleteAlert && alertId == null ? throw new ArgumentNullException(nameof(alertId)) : alertId;
        }

        public bool DeleteAlert { [MethodImpl(MethodImplOptions.NoInlining)] get => _deleteAlert; }

        public int? AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get => _alertId; }
    }
}
