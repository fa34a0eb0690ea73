using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces
{
    /// <summary>
    /// Builds the styled text of the trade and order confirmation message.
    /// </summary>
    public interface ITradeConfirmationMessageLocalizedService
        : ILocalizedFormattedTextServiceBase<ITradeOrderConfirmationMessagePrepareParams>
    {
    }
}
