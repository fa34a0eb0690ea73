/*
 * Declares an observer for CloseAllSpecificViewModelsMessage that adds no members beyond those
 * MessageObserver supplies.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;

namespace FenvaRex.Mobile.Core.Messenger.Observers.ViewModels
{
    public class CloseAllSpecificViewModelsMessageObserver : MessageObserver<CloseAllSpecificViewModelsMessage>
    {
    }
}
