using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// The chart of a screen's market: the orders and positions it shows (with their P&amp;L) and
    /// the price precision, and the closing of a position or an order asked from the chart. Drawing
    /// it is the head's.
    /// </summary>
    public class MarketChartViewModel : MvxNotifyPropertyChanged
    {
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IClosePositionAction _closePositionAction;
        private readonly ICancelOrderAction _cancelOrderAction;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;

        private IChartData _chartData = Models.Chart.ChartData.Empty;
        private bool _shouldShowTakeProfitAndStopLossForPositions = true;
        private bool _shouldShowTakeProfitAndStopLossForOrders = true;

        public MarketChartViewModel(IDialogService dialogService, ILocalizationProvider localizationProvider,
            IClosePositionAction closePositionAction, ICancelOrderAction cancelOrderAction, IActiveOrdersPool activeOrdersPool,
            IOpenPositionsPool openPositionsPool, IPositionsAggregateFactory positionsAggregateFactory)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _closePositionAction = closePositionAction;
            _cancelOrderAction = cancelOrderAction;
            _activeOrdersPool = activeOrdersPool;
            _openPositionsPool = openPositionsPool;
            _positionsAggregateFactory = positionsAggregateFactory;
        }

        public IChartData ChartData
        {
            get => _chartData;
            set
            {
                _chartData = value ?? Models.Chart.ChartData.Empty;
                RaiseAllPropertiesChanged();
            }
        }

        public bool ShouldShowTakeProfitAndStopLossForPositions
        {
            get => _shouldShowTakeProfitAndStopLossForPositions;
            set
            {
                _shouldShowTakeProfitAndStopLossForPositions = value;
                RaisePropertyChanged(() => Orders);
            }
        }

        public bool ShouldShowTakeProfitAndStopLossForOrders
        {
            get => _shouldShowTakeProfitAndStopLossForOrders;
            set
            {
                _shouldShowTakeProfitAndStopLossForOrders = value;
                RaisePropertyChanged(() => Orders);
            }
        }

        public IList<IChartPosition> Positions => ChartData.Positions;

        /// <summary>
        /// The orders the chart shows: every order of its own, and a stop or limit attached to a
        /// position or to an order only while those are to be shown.
        /// </summary>
        public IList<IChartOrder> Orders => ChartData.Orders.Where(order =>
            order.ParentOrderId == null
            || (ChartData.Positions.Any(position => position.Id.Value == order.ParentOrderId.Value)
                ? ShouldShowTakeProfitAndStopLossForPositions
                : ShouldShowTakeProfitAndStopLossForOrders)).ToList();

        public int PricePrecision => ChartData.PricePrecision;

        /// <summary>
        /// Closes what the chart shows under the id: one of its positions, or one of its orders.
        /// </summary>
        public Task CloseTransaction(int transactionId, CloseChartOrderSource source = CloseChartOrderSource.Chart)
        {
            var position = ChartData.Positions.OfType<ChartPosition>().FirstOrDefault(p => p.Id.Value == transactionId);
            if (position != null)
            {
                return ClosePosition(new ChartPositions(new List<ChartPosition> { position }, position.Position.Market as Domain.Models.Market), true);
            }

            var order = ChartData.Orders.FirstOrDefault(o => o.Id.Value == transactionId);
            if (order != null)
            {
                return CloseOrder(order.Id, order.MarketId, _localizationProvider["CancelOrderCommandBuilderDeleteOrderMessage"], order.ParentOrderId == null);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Closes the positions (after the user agrees, when asked to confirm).
        /// </summary>
        public async Task ClosePosition(ChartPositions positions, bool confirm)
        {
            if (positions.Positions.Count == 0 || confirm && !await ConfirmAsync(_localizationProvider["ClosePositionConfirmationMessage"]))
            {
                return;
            }

            var aggregate = _positionsAggregateFactory.Create(positions.Positions.Select(p => p.Position).ToList());
            await _closePositionAction.ExecuteGuarded(aggregate);
        }

        /// <summary>
        /// Cancels the order after the user agrees to the message: a working order of the market,
        /// or else a stop or limit attached to one of the market's positions.
        /// </summary>
        public async Task CloseOrder(OrderId orderId, int marketId, string message, bool isWorkingOrder)
        {
            if (!await ConfirmAsync(message))
            {
                return;
            }

            var order = isWorkingOrder
                ? await _activeOrdersPool.GetOrder((int)orderId.Value)
                : await FindAttachedOrder(orderId, marketId);
            if (order != null)
            {
                await _cancelOrderAction.ExecuteGuarded(order);
            }
        }

        private async Task<IOrder> FindAttachedOrder(OrderId orderId, int marketId)
        {
            var positions = await _openPositionsPool.GetOpenPositions();
            return positions.Where(p => p.Market.Id == marketId)
                .SelectMany(p => new[] { p.StopOrder, p.LimitOrder })
                .FirstOrDefault(o => o != null && o.OrderId == orderId.Value);
        }

        private async Task<bool> ConfirmAsync(string message)
        {
            var result = await _dialogService.ShowDialog(DialogBuilder.Builder
                .AddMessage(message)
                .AddFirstButton(_localizationProvider["Yes"])
                .AddSecondButton(_localizationProvider["No"])
                .Create());
            return result?.Option == DialogOption.First;
        }
    }
}
