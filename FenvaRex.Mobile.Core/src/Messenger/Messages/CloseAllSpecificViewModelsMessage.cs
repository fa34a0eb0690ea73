using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the open screens of a given kind to close; CloseAllSpecificViewModelsMessageObserver hears it.
    /// </summary>
    public class CloseAllSpecificViewModelsMessage : MvxMessage
    {
        public CloseAllSpecificViewModelsMessage(object sender) : base(sender)
        {
        }
    }
}
