using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// A market picked from the search while creating a price alert opens the new alert's form.
    /// </summary>
    public class NavigateToPriceAlertCreationOnMarketSelectedAction : GuardedAction<IMarketPO>, INavigateToPriceAlertCreationOnMarketSelectedAction
    {
        private readonly INavigateToPriceAlertDetailsViewModelAction _navigateToPriceAlertDetailsViewModelAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToPriceAlertCreationOnMarketSelectedAction(INavigateToPriceAlertDetailsViewModelAction navigateToPriceAlertDetailsViewModelAction)
        {
            _navigateToPriceAlertDetailsViewModelAction = navigateToPriceAlertDetailsViewModelAction;
        }

        /// <summary>
        /// Opens a new alert for the picked market, marked as coming from the search.
        /// </summary>
        protected override Task Execute(IMarketPO parameter, CancellationToken cancellationToken = default) =>
            _navigateToPriceAlertDetailsViewModelAction.ExecuteGuarded(new PriceAlertPrepareParams(null, parameter.Market, isNavigatedFromSearchMarket: true), cancellationToken);
    }
}
