/*
 * Observes TradeOrderResponseMessage through the generic MessageObserver base. It declares two
 * private helpers: one takes the whole response, for updating an existing order, and the other
 * takes plain text for a snackbar.
 */
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade
{
  public class OrderTransactionObserver : MessageObserver<TradeOrderResponseMessage>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleUpdatingExistingOrder(
      TradeOrderResponseMessage messageToHandle)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowSnackbar(string message)
    {
    }
  }
}
