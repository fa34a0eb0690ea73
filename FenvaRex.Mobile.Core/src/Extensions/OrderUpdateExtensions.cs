using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The forms in which the order-update actions call the repository, the texts and the dialogs.
    /// </summary>
    public static class OrderUpdateExtensions
    {
        /// <summary>
        /// Sends the update through the repository's order update.
        /// </summary>
        public static Task<ITradeOrder> UpdateOrderAsync(this IOrderRepository orderRepository, IUpdateOrderRequest request, IExecutionContext context) =>
            orderRepository.UpdateOrder(request);

        extension(IEditOrderViewModel editOrderViewModel)
        {
            /// <summary>
            /// The name of the order's market.
            /// </summary>
            public string MarketName => ((ITransactionProperties)editOrderViewModel).Market?.Name;
        }

        public static string GetText(this ILocalizationProvider localizationProvider, string key) => localizationProvider[key];

        /// <summary>
        /// Shows the alert with its title and message and waits until it is closed.
        /// </summary>
        public static Task OpenAlertDialog(this ICommonDialogsService commonDialogsService, string title, string message) =>
            commonDialogsService.ShowInfoDialog(title, message);
    }
}
