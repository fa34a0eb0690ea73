using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations
{
    public partial class CashEquityOperationConfirmationService
    {
        public CashEquityOperationConfirmationService(IClientPreferencesRepository clientPreferencesRepository, IExtendedMvxNavigationService navigationService)
            : base(clientPreferencesRepository)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Opens the confirmation screen on the order; it closes with what its submit placed (null when it is closed without).
        /// </summary>
        public Task<ITradeOrderV2ConfirmationResultParams> NavigateToConfirmation(ITradeOrderV2ConfirmationViewModelParams parameters) =>
            _navigationService.Navigate<TradeOrderV2ConfirmationViewModel, ITradeOrderV2ConfirmationViewModelParams, ITradeOrderV2ConfirmationResultParams>(parameters);
    }
}
