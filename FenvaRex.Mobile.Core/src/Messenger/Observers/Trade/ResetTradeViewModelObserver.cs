/*
 * Declares the observer of ResetTradeViewModelMessage, built directly on the generic
 * MessageObserver base.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade
{
  public class ResetTradeViewModelObserver : MessageObserver<ResetTradeViewModelMessage>
  {
  }
}
