/*
 * Adds to the base confirmation check a call that navigates to confirmation with parameters and
 * returns awaited result parameters.
 */
using System.Threading.Tasks;

using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces
{
    public interface ICashEquityOperationConfirmationService : IOrderV2OperationConfirmationService
    {
        Task<ITradeOrderV2ConfirmationResultParams> NavigateToConfirmation(ITradeOrderV2ConfirmationViewModelParams parameters);
    }
}
