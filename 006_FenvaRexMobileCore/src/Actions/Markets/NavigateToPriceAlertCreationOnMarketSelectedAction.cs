using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// The price alert details action is taken in but never stored, so this instance cannot call
    /// it.
    /// </summary>
    public class NavigateToPriceAlertCreationOnMarketSelectedAction : GuardedAction<IMarketPO>, INavigateToPriceAlertCreationOnMarketSelectedAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToPriceAlertCreationOnMarketSelectedAction(INavigateToPriceAlertDetailsViewModelAction navigateToPriceAlertDetailsViewModelAction)
        {
        }
    }
}
