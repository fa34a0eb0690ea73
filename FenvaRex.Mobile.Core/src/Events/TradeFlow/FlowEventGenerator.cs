using NLog;

namespace FenvaRex.Mobile.Core.Events
{
    /// <summary>
    /// The steps of the trade flow that the flow events record.
    /// </summary>
    public enum TradeFlowEvent
    {
        ReturnedToConfirmScreen,
        DMAPendingSent,
        DMAExecuted
    }

    /// <summary>
    /// Records the steps the user takes through the trade flow.
    /// </summary>
    public static class FlowEventGenerator
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The last step recorded.
        /// </summary>
        public static TradeFlowEvent? LastTradeFlowEvent { get; private set; }

        public static void TradeFlowEvent(TradeFlowEvent flowEvent)
        {
            LastTradeFlowEvent = flowEvent;
            Logger.Info($"Trade flow: {flowEvent}");
        }

        /// <summary>
        /// A step of a DMA order, with the price it was placed at and its binary bet, if any.
        /// </summary>
        public static void TradeFlowEvent(TradeFlowEvent flowEvent, decimal orderPrice, object binaryBetPO)
        {
            LastTradeFlowEvent = flowEvent;
            Logger.Info($"Trade flow: {flowEvent} at {orderPrice}{(binaryBetPO == null ? string.Empty : " (binary bet)")}");
        }
    }
}
