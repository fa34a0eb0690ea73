using System.Threading.Tasks;

using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Dialog
{
    public interface IOrdersV2DialogService
    {
        /// <summary>
        /// Shows the dialog for a filled order from an order change notice.
        /// </summary>
        Task ShowOrderFilled(OrderV2Change change);

        /// <summary>
        /// Shows a dialog with the message under the title.
        /// </summary>
        Task ShowAsync(string message, string title);
    }
}
