/*
 * Answers asynchronously whether a V2 order operation should ask for confirmation.
 */
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces
{
    public interface IOrderV2OperationConfirmationService
    {
        Task<bool> ShouldAskConfirmation();
    }
}
