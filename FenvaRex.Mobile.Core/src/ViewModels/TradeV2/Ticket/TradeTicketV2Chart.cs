using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The ticket's chart overlay: the price lines of the transaction it shows, as the view's chart reads them (JSON).
    /// </summary>
    public interface ITradeTicketV2ChartBuilder
    {
        int TransactionId { get; set; }

        void ResetChart();

        void SetLines(IEnumerable<decimal> prices, decimal? size, DateTime timeStamp);

        string ToJson();
    }

    public class TradeTicketV2ChartBuilder : ITradeTicketV2ChartBuilder
    {
        private readonly List<decimal> _lines = new List<decimal>();
        private decimal? _size;
        private DateTime? _timeStamp;

        public int TransactionId { get; set; }

        public void ResetChart()
        {
            _lines.Clear();
            _size = null;
            _timeStamp = null;
        }

        public void SetLines(IEnumerable<decimal> prices, decimal? size, DateTime timeStamp)
        {
            ResetChart();
            _lines.AddRange(prices);
            _size = size;
            _timeStamp = timeStamp;
        }

        public string ToJson() => JsonConvert.SerializeObject(new { TransactionId, Lines = _lines, Size = _size, TimeStamp = _timeStamp });
    }

    /// <summary>
    /// The order's size on the chart, with the chart it is drawn on.
    /// </summary>
    public class DirectOnSpreadChartCalculatorHolder
    {
        public DirectOnSpreadChartCalculatorHolder(ITransactionOrdersSummaryPO transactionOrders, ITradeTicketV2ChartBuilder chartBuilder)
        {
            TransactionOrders = transactionOrders;
            ChartBuilder = chartBuilder;
        }

        public ITransactionOrdersSummaryPO TransactionOrders { get; }

        public ITradeTicketV2ChartBuilder ChartBuilder { get; }
    }

    /// <summary>
    /// Draws the order's price lines, with its size, on the ticket's chart.
    /// </summary>
    public interface IOnTradeOrderChartBuilder
    {
        void UpdatedChartPositions(IReadOnlyList<decimal> transactionResultModels, DirectOnSpreadChartCalculatorHolder holder, DateTime priceUpdateTimeStamp);
    }

    public class OnTradeOrderChartBuilder : IOnTradeOrderChartBuilder
    {
        public void UpdatedChartPositions(IReadOnlyList<decimal> transactionResultModels, DirectOnSpreadChartCalculatorHolder holder, DateTime priceUpdateTimeStamp) =>
            holder.ChartBuilder.SetLines(transactionResultModels, holder.TransactionOrders.Bet, priceUpdateTimeStamp);
    }
}
