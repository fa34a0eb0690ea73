/*
 * Extends the confirmation base for positions with services for money, currencies, formatted
 * numbers, trade history and open positions. It also adds a panel that describes a trade which
 * closed part or all of the confirmed position. InitializeViewModel looks for that case before the
 * base initialization runs. InitializePartialOrFullyClosedTradeInfoPO then fills the panel from
 * the closing trade's order details and its realised profit or loss.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
    public abstract partial class TradeConfirmationViewModelBase : ConfirmationViewModelBase<IPosition, IPositionPO>, IInjector<IMoneyFactory>, IInjector<ICurrencyRepository>, IInjector<IFormattedDecimalFactory>,
        IInjector<ITradesHistoryPool>, IInjector<IOpenPositionsPool>
    {
        protected IMoneyFactory MoneyFactory { get; private set; }
        protected ICurrencyRepository CurrencyRepository { get; private set; }
        protected ITradesHistoryPool TradesHistoryPool { get; private set; }
        protected IOpenPositionsPool OpenPositionsPool { get; private set; }

        protected FullyOrPartialClosedTradeInfoPO FullyOrPartialClosedTradeInfoPO { get; private set; }        

        public void Inject(IMoneyFactory service)
        {
            MoneyFactory = service;
        }

        public void Inject(ICurrencyRepository service)
        {
            CurrencyRepository = service;
        }

        public void Inject(IFormattedDecimalFactory service)
        {
            FormattedDecimalFactory = service;
        }

        public void Inject(ITradesHistoryPool service)
        {
            TradesHistoryPool = service;
        }

        public void Inject(IOpenPositionsPool service)
        {
            OpenPositionsPool = service;
        }

        /// <summary>
        /// A trade of the other side than the position it confirms (hedging unticked nets them) closed part or all of it: its
        /// closed part is the trade's closing entry in the trade history (the newest of its market on its side), and the
        /// position it closed fully, open no more, shows no rows of its own.
        /// </summary>
        protected override async Task InitializeViewModel()
        {
            // Only a result that is a position with a direction different from this view model's
            // Direction gets checked; in every other case only the base initialization runs.
            if (TransactionResult is IPosition position && position.Direction != Direction)
            {
                // The history is forced to update before it is read, so the search below runs over
                // refreshed items.
                await TradesHistoryPool.ForceItemsUpdate();
                // The closing trade is the first history entry on the same market and on this view
                // model's Direction that has a realised profit or loss. If none matches, no panel
                // is built and PositionPO stays as it was.
                var closed = (await TradesHistoryPool.GetTradeHistory()).FirstOrDefault(trade =>
                    trade.Market?.Id == position.Market?.Id && trade.Direction == Direction && trade.RealisedPnl != null);
                if (closed != null)
                {
                    InitializePartialOrFullyClosedTradeInfoPO(MoneyFactory.Create(closed.RealisedPnl.Value, closed.RealisedPnlCurrency), closed.Adapt<IOrderDetails>());
                    // A position that the open pool no longer returns for its order id counts as
                    // fully closed, so PositionPO is cleared. If the pool still returns it,
                    // PositionPO is kept next to the panel.
                    if (await OpenPositionsPool.GetPosition(position.OrderId) == null)
                        PositionPO = null;
                }
            }
            // Base initialization always runs last, after any panel has been built and PositionPO
            // changed.
            await base.InitializeViewModel();
        }

        /// <summary>
        /// Each call replaces the panel with a new object. The panel's Direction is this view
        /// model's, while BuyOrSellText follows the order, so any direction other than Buy reads
        /// "Sell". Price and PriceBrand format the same close price and tick, and PriceBrand is the
        /// branded form. The profit or loss is converted into the order's currency, which requires
        /// CurrencyId to have a value.
        /// </summary>
        protected void InitializePartialOrFullyClosedTradeInfoPO(Money moneyPnL, IOrderDetails currentOrder)
        {
            FullyOrPartialClosedTradeInfoPO = new FullyOrPartialClosedTradeInfoPO();
            FullyOrPartialClosedTradeInfoPO.Instrument = currentOrder.Instrument;
            FullyOrPartialClosedTradeInfoPO.Direction = Direction;
            FullyOrPartialClosedTradeInfoPO.BuyOrSellText = currentOrder.Direction == Domain.Enums.Direction.Buy ? "Buy" : "Sell";
            FullyOrPartialClosedTradeInfoPO.PriceBrand = FormattedDecimalFactory.CreateSpreadPrice(currentOrder.ClosePrice, currentOrder.Tick).Brand();
            FullyOrPartialClosedTradeInfoPO.Price = FormattedDecimalFactory.CreateSpreadPrice(currentOrder.ClosePrice, currentOrder.Tick);
            FullyOrPartialClosedTradeInfoPO.Quantity = FormattedDecimalFactory.Create(currentOrder.Quantity, null, true);
            FullyOrPartialClosedTradeInfoPO.PnLText = MoneyFactory.ConvertToMoney(moneyPnL, currentOrder.CurrencyId.Value, currentOrder.CurrencyIsoCode).ShortMoney.FormatMoney();
        }

    }
}
