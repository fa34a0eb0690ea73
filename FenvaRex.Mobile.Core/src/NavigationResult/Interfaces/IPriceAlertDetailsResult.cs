/*
 * Returned by the price alert details screen: whether to delete the alert, and its id (null when
 * none).
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationResult.Interfaces
{
    public interface IPriceAlertDetailsResult
    {
        bool DeleteAlert { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        int? AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
