using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Navigation.Parameters;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Navigation;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The forms in which the trade-update action calls the repository, the transaction factory and
    /// the navigation.
    /// </summary>
    public static class TradeUpdateExtensions
    {
        /// <summary>
        /// Sends the update through the repository's trade update.
        /// </summary>
        public static Task<ITradeOrder> UpdateTradeAsync(this ITradeRepository tradeRepository, IUpdateTradeRequest request, IExecutionContext context) =>
            tradeRepository.UpdateTrade(request);

        /// <summary>
        /// The update of the position's trade with the given take-profit and stop-loss, keeping its
        /// market, direction, quantity, hedging and rollover.
        /// </summary>
        public static IUpdateTradeRequest CreateUpdateTradeRequest(this ITradeTransactionFactory tradeTransactionFactory, IPosition position,
            ITakeProfitSelectableTransactionOption takeProfitOption, IStopLossSelectableTransactionOption stopLossOption) =>
            tradeTransactionFactory.CreateUpdateTradeOrderRequest((int)position.OrderId, takeProfitOption, stopLossOption,
                position.Market, position.Direction, position.Quantity.Value,
                position.PositionMethod == PositionMethod.LongAndShort, position.AutoRollover);

        /// <summary>
        /// Closes the modal screen, handing how it ended on to the snackbar its closer then asks for.
        /// </summary>
        public static Task<bool> Close(this IMvxNavigationService navigationService, object viewModel, DismissModalParam dismissModalParam)
        {
            RequestSnackbarMessageObserver.DismissModalParam = dismissModalParam;
            return navigationService.Close((IMvxViewModel)viewModel);
        }

        public static string Verb(this InvocationOrigin invocationOrigin) => invocationOrigin.ToString();

        extension(IPositionsAggregate positionsAggregate)
        {
            /// <summary>
            /// The name of the aggregate's market.
            /// </summary>
            public string MarketName => positionsAggregate.Market?.Name;

            /// <summary>
            /// The aggregate's first position, the one its details edit.
            /// </summary>
            public IPosition Position => positionsAggregate.Positions.First();
        }
    }
}
