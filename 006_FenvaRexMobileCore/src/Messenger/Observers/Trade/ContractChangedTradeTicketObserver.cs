using FenvaRex.Mobile.Core.Messenger.Messages.User;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade
{
  /// <summary>
  /// Observes ContractChangedMessage for the trade ticket through the MessageObserver base.
  /// </summary>
  public class ContractChangedTradeTicketObserver : MessageObserver<ContractChangedMessage>
  {
  }
}
