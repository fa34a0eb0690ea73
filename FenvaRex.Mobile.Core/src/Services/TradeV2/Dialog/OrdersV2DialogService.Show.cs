using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Dialog
{
    public partial class OrdersV2DialogService
    {
        /// <summary>
        /// The key of the text telling that an order was cancelled in full.
        /// </summary>
        public const string OrderFullyCancelledMessage = nameof(OrderFullyCancelledMessage);

        private const string OrderFilledMessage = nameof(OrderFilledMessage);

        /// <summary>
        /// Shows, on the main thread, the dialog with the text under the message key (the message itself when no
        /// text stands under it) and the title.
        /// </summary>
        public Task ShowAsync(string message, string title) =>
            _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() => _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(title)
                .AddMessage(string.IsNullOrEmpty(_localizationProvider[message]) ? message : _localizationProvider[message])
                .AddFirstButton(_localizationProvider["Ok"])
                .Create()));

        /// <summary>
        /// Tells that the order on the change's market was filled, with its quantity.
        /// </summary>
        public Task ShowOrderFilled(OrderV2Change change)
        {
            var quantity = _formattedDecimalFactory.Create(change.Quantity, null, truncateTrailingZeroes: true).FormattedValue;
            return ShowAsync(string.Format(_localizationProvider[OrderFilledMessage], change.MarketName, quantity), change.MarketName);
        }
    }
}
