/*
 * Narrows the V2 styled-text service to trade order confirmation parameters, and adds a read-write
 * formatted decimal Price.
 */
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces
{
    public interface ITradeConfirmationV2LocalizedService : ILocalizedFormattedTextServiceV2Base<NavigationParams.Interfaces.ITradeOrderV2ConfirmationViewModelParamsBase>
    {
        IFormattedDecimal Price { get; set; }
    }
}
