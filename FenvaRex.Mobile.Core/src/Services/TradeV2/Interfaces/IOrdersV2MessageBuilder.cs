/*
 * Builds message text for a snackbar key from either a V2 order change or a cash equity update
 * session.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IOrdersV2MessageBuilder
    {
        string CreateMessage(string snackbarKey, OrderV2Change change);
        string CreateMessage(string snackbarKey, CashEquityOrderUpdateSession session);
    }
}
