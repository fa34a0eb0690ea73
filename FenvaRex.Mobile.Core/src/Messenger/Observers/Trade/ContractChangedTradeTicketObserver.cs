using FenvaRex.Mobile.Core.Messenger.Messages.User;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade
{
  /// <summary>
  /// Observes ContractChangedMessage for the trade ticket through the MessageObserver base: its place button's state
  /// is read again.
  /// </summary>
  public class ContractChangedTradeTicketObserver : MessageObserver<ContractChangedMessage>
  {
    private readonly TradeTicketViewModel _tradeTicketViewModel;

    public ContractChangedTradeTicketObserver(TradeTicketViewModel tradeTicketViewModel) : base(false)
    {
      _tradeTicketViewModel = tradeTicketViewModel;
    }

    protected override System.Threading.Tasks.Task OnMessageArrived(ContractChangedMessage messageToHandle) =>
      _tradeTicketViewModel.RaisePropertyChanged(nameof(TradeTicketViewModel.TransactionPossibilityState));
  }
}
