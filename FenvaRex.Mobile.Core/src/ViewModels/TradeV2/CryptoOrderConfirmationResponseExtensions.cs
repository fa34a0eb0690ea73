using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public static class CryptoOrderConfirmationResponseExtensions
    {
        extension(ICryptoOrderConfirmationResponse response)
        {
            /// <summary>
            /// The placed crypto order, as the confirmation's header shows it.
            /// </summary>
            public ICryptoOrderConfirmationResponse CryptoOrderResponsePO => response;
        }
    }
}
