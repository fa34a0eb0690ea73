/*
 * Closes the position details screen when a PositionClosedMessage arrives by executing the
 * injected view model's CloseCommand; the message contents are not read.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Trade;

public class PositionClosedMessageObserver : MessageObserver<PositionClosedMessage>
{
    private readonly IPositionDetailsViewModel _positionDetailsViewModel;

    public PositionClosedMessageObserver(IPositionDetailsViewModel positionDetailsViewModel) : base(false)
    {
        _positionDetailsViewModel = positionDetailsViewModel;
    }

    protected override Task OnMessageArrived(PositionClosedMessage messageToHandle)
    {
        // The null-conditional calls make this a no-op if the view model or its CloseCommand is
        // null.
        _positionDetailsViewModel?.CloseCommand?.Execute();
        return Task.CompletedTask;
    }
}
