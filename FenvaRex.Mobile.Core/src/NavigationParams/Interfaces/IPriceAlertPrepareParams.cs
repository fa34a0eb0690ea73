/*
 * Parameters for the price alert screen: which alert, its state, and whether market search opened
 * it.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IPriceAlertPrepareParams : IMarketHolder
    {
        /// <summary>
        /// Nullable, so a caller with no alert id to pass leaves it null.
        /// </summary>
        int? AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        State PriceAlertState { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsNavigatedFromSearchMarket { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
