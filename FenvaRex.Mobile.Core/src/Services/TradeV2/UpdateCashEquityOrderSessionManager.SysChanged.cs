using System;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class UpdateCashEquityOrderSessionManager
    {
        /// <summary>
        /// The key of the notice telling that the system changed the order the user amended.
        /// </summary>
        private const string OrderSysChangedSnackbarKey = "SnackbarTokenOrderSysChanged";

        private OrderV2ChangesDelivery Delivered => new OrderV2ChangesDelivery(_globalLSUpdatesService);

        /// <summary>
        /// The system changed the order under amend: the session takes the order's new quantity and level, the
        /// user is told with the amended order's details, and the session ends.
        /// </summary>
        private Task HandleSysChangedByUser(OrderV2Change change, Guid sessionId, CashEquityOrderUpdateSession session)
        {
            session.ReceivedSysMessageCashEquity = true;
            session.Quantity = change.Quantity ?? session.Quantity;
            session.TriggerPrice = change.TriggerPrice ?? session.TriggerPrice;

            _ordersV2SnackbarService.ShowSnackbar(OrderSysChangedSnackbarKey, session, SnackbarStyle.Informational);
            EndSession(sessionId);
            return Task.CompletedTask;
        }
    }
}
