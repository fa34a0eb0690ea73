/*
 * Secure-message web view whose relay state is the fixed target IncomePreferences, with no extra
 * parameters.
 */
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public class DividendPreferencesWebBrowserViewModel : SecureMessageWebBrowserViewModelBase
    {
        protected override string RelayStateValue => "{'Target': 'IncomePreferences'}";
    }
}
