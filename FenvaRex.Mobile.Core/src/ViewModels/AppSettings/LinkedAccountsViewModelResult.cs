/*
 * Wraps a single ILinkedAccountPO as an ILinkedAccountsViewModelResult; the constructor stores the
 * given object, and the property stays settable afterwards.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    public class LinkedAccountsViewModelResult : ILinkedAccountsViewModelResult
    {
        public LinkedAccountsViewModelResult(ILinkedAccountPO accountPO)
        {
            LinkedAccountPO = accountPO;
        }

        public ILinkedAccountPO LinkedAccountPO { get; set; }
    }
}
