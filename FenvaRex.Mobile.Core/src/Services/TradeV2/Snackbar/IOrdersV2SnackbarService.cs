using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Snackbar
{
    public interface IOrdersV2SnackbarService
    {
        /// <summary>
        /// The order change and session overloads default to Informational style, the message overload to Error style; each has a 5 second lifetime.
        /// </summary>
        void ShowSnackbar(
            string key,
            OrderV2Change change,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5);

        void ShowSnackbar(
            string key,
            string message,
            SnackbarStyle snackbarStyle = SnackbarStyle.Error,
            double expiresInSeconds = 5);

        void ShowSnackbar(
            string key,
            CashEquityOrderUpdateSession session,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5);

        /// <summary>
        /// Hides all snackbars shown under this key, so callers can clear a group together.
        /// </summary>
        void HideSnackbars(string snackbarKey);

        /// <summary>
        /// Shows the notice the token stands for.
        /// </summary>
        void ProcessNotificationWithToken(OrdersV2SnackbarToken token);
    }
}
