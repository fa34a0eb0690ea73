using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Application.Infrastructure.Dtos.RecentTrade;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using MvvmCross.Plugin.Messenger;
using BetDirection = FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces.BetDirection;

namespace FenvaRex.Mobile.Application.Infrastructure.Dtos.RecentTrade
{
    /// <summary>
    /// Where a DMA order stands on the exchange.
    /// </summary>
    public enum SpreadBetOrderState
    {
        Pending,
        Active
    }
}

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    /// <summary>
    /// The side of a bet a summary shows.
    /// </summary>
    public enum BetDirection
    {
        Buy,
        Sell
    }
}

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What a command sent for a trade does.
    /// </summary>
    public enum OrderCommand
    {
        OpenTrade,
        CloseTrade
    }

    /// <summary>
    /// A trade command sent to the server.
    /// </summary>
    public interface ITradeOrderCommand
    {
        OrderCommand CommandType { get; }
    }

    /// <summary>
    /// What a DMA order's details tell a confirmation: its state on the exchange, its price, the
    /// quantities opened and closed, and the server's text for it.
    /// </summary>
    public static class DmaOrderDetailsExtensions
    {
        extension(IDMAOrderDetails details)
        {
            public SpreadBetOrderState OrderStatus => details.IsOpen || details.IsAccepted ? SpreadBetOrderState.Active : SpreadBetOrderState.Pending;

            public decimal OrderPrice => details.Price;

            public decimal OpenPrice => details.Price;

            public decimal OpenQuantity => details.Quantity;

            public decimal ClosedQuantity => details.IsSuccessfullyClosed ? details.Quantity : 0m;

            public string NotificationText => details.StatusReasonTranslated ?? details.StatusTranslated;
        }
    }

    /// <summary>
    /// A DMA order's notice the user is shown.
    /// </summary>
    public class DmaOrderNotificationMessage(object sender, string text) : MvxMessage(sender)
    {
        public string Text { get; } = text;
    }

    /// <summary>
    /// The notices a DMA order's result raises: one to show, and one that ends the confirmation.
    /// </summary>
    public class DmaNotificationArgsHolder
    {
        public MvxMessage Notification { get; init; }

        public MvxMessage NotificationForHandling { get; init; }
    }

    /// <summary>
    /// Matches a DMA order's result with what it was placed for: an order the exchange did not
    /// take raises a notice with the server's reason.
    /// </summary>
    public static class DMAMatchingProcessHelper
    {
        public static DmaNotificationArgsHolder DMAHandle(IDMAOrderDetails details, IFinancialBetPO financialBetPO, IPositionPO originalPositionToClose = null) =>
            new DmaNotificationArgsHolder
            {
                Notification = details.StatusReason != 0 ? new DmaOrderNotificationMessage(financialBetPO ?? (object)details, details.NotificationText) : null
            };
    }

    /// <summary>
    /// The binary bet of the order confirmed; this app places no binary bets.
    /// </summary>
    public class ConfirmedOrderPO
    {
        public object BinaryBetPO => null;
    }

    /// <summary>
    /// The rows of a DMA trade's result.
    /// </summary>
    public class DmaConfirmationPOFactory
    {
        public IPOBase FullyClosedTransactionSummaryPO() => Row("Position", "Fully closed");

        public IPOBase FullyClosedInfoPO() => Row("Closed", "The position is fully closed");

        public IPOBase DMATransactionResponseSummaryPO(IDMAOrderDetails details) => Row("Order pending", Price(details.OrderPrice));

        public IPOBase DMATransactionResponseInfoPOSimpleSubscriber(string text) => Row("Exchange", text);

        public IPOBase DMANewTransactionResponseSummaryPO(decimal openPrice, decimal openQuantity) => Row("Opened", $"{Price(openQuantity)} @ {Price(openPrice)}");

        public IPOBase DMARemainingClosedTransactionResponseSummaryPO(BetDirection direction, decimal openQuantity, decimal closedQuantity) =>
            Row($"Closed ({direction})", $"{Price(closedQuantity)} of {Price(openQuantity)}");

        public IPOBase DMACloseTransactionResponseSummaryPO(BetDirection direction, decimal openQuantity) => Row($"Closed ({direction})", Price(openQuantity));

        public IPOBase DMAClosingTransactionResponseSummaryPO(Direction direction, IDMAOrderDetails details) => Row($"Closing ({direction})", Price(details.ClosePrice));

        internal static IPOBase Row(string text, string value) =>
            new OrderConfirmationOrderSummaryItemPO(text, LabelStyle.Default, value, LabelStyle.Default);

        internal static string Price(decimal value) => value.ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// The opening price a DMA trade's result shows.
    /// </summary>
    public class DmaResultTradeSummaryPOFactory
    {
        public IPOBase DMANewTradeResultOpenPrice(object transaction, IDMAOrderDetails details, PositionPOAdapter positionPO = null) =>
            DmaConfirmationPOFactory.Row("Open price", DmaConfirmationPOFactory.Price(details.OpenPrice));
    }
}
