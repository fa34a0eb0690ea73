/*
 * Declares an observer of PositionsCloseResponseMessage built directly on the generic
 * MessageObserver base, not on a close-positions base class.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection
{
  public class SameDirectionQuoteClosePositionTransactionObserver : MessageObserver<PositionsCloseResponseMessage>
  {
  }
}
