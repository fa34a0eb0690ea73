using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Orders
{
    /// <summary>
    /// Cancels one order: a DMA order through the direct-market-access repository, any other
    /// through the regular one on the account that trades the order's market.
    /// </summary>
    public class CancelOrderAction : GuardedResultAction<IOrder, ITradeOrder>, ICancelOrderAction
    {
        private readonly IOrderRepository _orderRepository;
        private readonly IDMAOrderRepository _dmaOrderRepository;
        private readonly ITradingAccountsService _tradingAccountsService;

        public CancelOrderAction(IOrderRepository orderRepository, IDMAOrderRepository dmaOrderRepository, ITradingAccountsService tradingAccountsService)
        {
            _orderRepository = orderRepository;
            _dmaOrderRepository = dmaOrderRepository;
            _tradingAccountsService = tradingAccountsService;
        }

        protected override Task<ITradeOrder> Execute(IOrder parameter, CancellationToken cancellationToken = default)
        {
            // A DMA order is cancelled by its client order id on the account it carries.
            if (parameter is IDMAOrder dmaOrder)
                return _dmaOrderRepository.CancelOrder(dmaOrder.ClientOrderId, dmaOrder.TradingAccountId, parameter.Market.Id, cancellationToken);

            var tradingAccountId = _tradingAccountsService.GetTradingAccountIdFor(parameter.Market.MarketSettingsType);
            return _orderRepository.CancelOrder((int)parameter.OrderId, tradingAccountId, parameter.Market.Id);
        }
    }
}
