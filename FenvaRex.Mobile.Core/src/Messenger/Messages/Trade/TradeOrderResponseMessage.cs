/*
 * Messenger message for a trade order response. Any code can set its IsApproved flag, but only
 * this class can read it.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade
{
	public class TradeOrderResponseMessage : MvxMessage, ITradeOrderResponse
	{
		public TradeOrderResponseMessage(object sender) : base(sender)
		{
		}

		public bool IsApproved { set; private get; }
	}
}
