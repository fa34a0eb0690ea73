using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    public abstract partial class TradeTicketOrderTypePOBase
    {
        public bool IsOpenedWithIntention { get; set; }

        /// <summary>
        /// The order type's cost summary, as the summary view shows it; none for an order type without one.
        /// </summary>
        public virtual IOrderSummaryV2PO ConvertToSummaryInfoPO() => null;

        /// <summary>
        /// The ticket's texts by key, the arguments put into the text's placeholders.
        /// </summary>
        protected static class Translation
        {
            public static string GetText(string key, params object[] args) =>
                string.Format(LocalizationProviderLocator.LocalizationProvider?[key] ?? key, args);
        }

        /// <summary>
        /// Stores the value and tells of the change, if any.
        /// </summary>
        protected bool SetAutoNotifyingBackingFieldProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) =>
            SetProperty(ref field, value, propertyName);

        /// <summary>
        /// Stores the value and always tells of it (and of its error, where named), the same value too, so a view that shows
        /// it as typed text is set back to it.
        /// </summary>
        protected void SetBindableBackingFieldProperty<T>(ref T field, T value, string errorPropertyName = null, string valueText = null,
            [CallerMemberName] string propertyName = null)
        {
            field = value;
            RaisePropertyChanged(propertyName);
            if (errorPropertyName != null)
                RaisePropertyChanged(errorPropertyName);
        }

        /// <summary>
        /// A placement that failed, or that the server answered with no order, is the order type's error; a placed
        /// order is none.
        /// </summary>
        public virtual ITradeErrorPO HandleErrorResponse(IPlaceOrderV2ExecutionResult result)
        {
            if (result?.OrderV2ExecutionResult == OrderV2ExecutionResult.Success && result.PlaceOrderV2Response != null)
                return null;

            return new TradeErrorPO(Title, result?.PlaceOrderV2Response?.OrderRejectReason, TradeErrorType.OrderPlacementFailed);
        }
    }
}
