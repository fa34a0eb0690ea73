using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Services.Events
{
    /// <summary>
    /// A trade or order that reached a state of its journey (e.g. checkout), with the type that sent it.
    /// </summary>
    public class GenericTradeMessage : MvxMessage
    {
        public GenericTradeMessage(object order, string tradeStateMachine, Type sourceType) : base(sourceType)
        {
            Order = order;
            TradeStateMachine = tradeStateMachine;
            SourceType = sourceType;
        }

        public object Order { get; }

        public string TradeStateMachine { get; }

        public Type SourceType { get; }
    }
}
