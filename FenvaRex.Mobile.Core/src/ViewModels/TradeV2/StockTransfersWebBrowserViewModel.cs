/*
 * Secure-message web view whose relay state is the fixed target Transfers, with no extra
 * parameters.
 */
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public class StockTransfersWebBrowserViewModel : SecureMessageWebBrowserViewModelBase
    {
        protected override string RelayStateValue => "{'Target': 'Transfers'}";
    }
}
