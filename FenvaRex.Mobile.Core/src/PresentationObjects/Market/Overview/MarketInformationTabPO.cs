/*
 * Market information web tab that maps JavaScript event names sent from the page to handler
 * methods. One handler is registered, keyed by the UpdateMarketInfo method name.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public partial class MarketInformationTabPO : MarketDetailsWebViewPOBase, IMarketInformationTabPO
    {
        private readonly IPrepareMarketInformationTabAction _prepareMarketInformationTabAction;

        private readonly IDictionary<string, Action<string>> _javaScriptEventHandlers;

        /// <summary>
        /// Looked up by event name when the page raises an event; each name maps to one handler.
        /// </summary>
        public IDictionary<string, Action<string>> JavaScriptEventHandlers => _javaScriptEventHandlers;

        #region Methods

        private void InitializeJavaScriptEventHandlers()
        {
            // The key is the enum member's name as text, so the page must send exactly that name
            // to reach this handler.
            _javaScriptEventHandlers.Add(AppWebFunction.Methods.UpdateMarketInfo.ToString(), UpdateMarketInfo);
        }

        private void UpdateMarketInfo(string payloadJson)
        {
        }
        #endregion
    }
}
