/*
 * Starts price-alert creation from the alerts list by opening the market search screen. It passes
 * a prepare parameter whose IsForPriceAlertCreation flag is set, so the search knows the picked
 * market is meant for a new alert. The command runs against an IPriceAlertsPO data context through
 * the guarded async command base, and the navigation call receives the command's cancellation
 * token.
 */
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Domain;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    /// <summary>
    /// The base class is given IPriceAlertsPO as its data context type; this class supplies only
    /// the action and the long-operation flag.
    /// </summary>
    public class AddPriceAlertCommandBuilder : AsyncGuardedDataContextCommandBuilder<IPriceAlertsPO>, IAddPriceAlertCommandBuilder
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ICommonDialogsService _commonDialogsService;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IPriceAlertPool _priceAlertPool;

        public AddPriceAlertCommandBuilder(
            IMvxNavigationService navigationService,
            ICommonDialogsService commonDialogsService,
            ILocalizationProvider localizationProvider,
            IPriceAlertPool priceAlertPool,
            IDialogService dialogService,
            INavigateToPriceAlertDetailsViewModelAction navigateToPriceAlertDetailsViewModelAction)
        {
            _navigationService = navigationService;
            _commonDialogsService = commonDialogsService;
            _localizationProvider = localizationProvider;
            _priceAlertPool = priceAlertPool;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Returns false, so the base is told not to raise its long-operation notice for this
        /// command, whose work is only a screen change.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// From the alerts list the alert's market is picked first, in the market search.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<SearchMarketsViewModel, ISearchMarketPrepareParam>(new SearchMarketPrepareParam { IsForPriceAlertCreation = true }, cancellationToken: cancellationToken);
    }
}
