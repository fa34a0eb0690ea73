/*
 * Declares the observer of OrderConfirmationMessage. It derives from the generic MessageObserver
 * base, so its handling is typed to that message rather than to a shared close-positions base.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade
{
  public class OrderConfirmationMessageObserver : MessageObserver<OrderConfirmationMessage>
  {
  }
}
