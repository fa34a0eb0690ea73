using System;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.PresentationObjects.Charts
{
    /// <summary>
    /// A screen's chart panel: the market chart it shows and what a close tapped on the chart does
    /// (the screen sets it).
    /// </summary>
    public class ChartContainerPO : POBase, IMarketDetailsChartPO
    {
        private Action<int> _closeTradeAction;

        public ChartContainerPO(MarketChartViewModel marketChartViewModel)
        {
            MarketChartViewModel = marketChartViewModel;
        }

        public MarketChartViewModel MarketChartViewModel { get; }

        public void SetCloseTradeAction(Action<int> closeTradeAction)
        {
            _closeTradeAction = closeTradeAction;
        }

        /// <summary>
        /// A close tapped on the chart's line of the transaction; the screen's action closes it,
        /// and with none set the chart closes it itself.
        /// </summary>
        public void CloseTrade(int transactionId)
        {
            if (_closeTradeAction != null)
            {
                _closeTradeAction(transactionId);
                return;
            }

            _ = MarketChartViewModel.CloseTransaction(transactionId);
        }

        public void Dispose()
        {
            _closeTradeAction = null;
        }
    }
}
