/*
 * Corporate-action web view that adds the action's id to the relay state; without corporate-action
 * parameters the id stays 0.
 */
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public class CorporateActionWebBrowserViewModel : SecureMessageWebBrowserViewModelBase
    {
        private int _corporateActionId;
        public override void Prepare(IWebBrowserPrepareParams parameter)
        {
            base.Prepare(parameter);
            if (parameter is CorporateActionWebBrowserPrepareParams corporateActionParams)
            {
                _corporateActionId = corporateActionParams.CorporateActionId;
            }
        }

        /// <summary>
        /// Doubled braces give literal ones: id 42 yields {'Target': 'CorporateActions',
        /// 'CorporateActionID' : 42}.
        /// </summary>
        protected override string RelayStateValue => $"{{'Target': 'CorporateActions', 'CorporateActionID' : {_corporateActionId}}}";
    }
}
