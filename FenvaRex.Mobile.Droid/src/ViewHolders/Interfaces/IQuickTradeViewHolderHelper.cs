/*
 * Steps a quick-trade view holder helper exposes: height updates, the processing view, event
 * attach and detach, and transaction state binding.
 */
namespace FenvaRex.Mobile.Droid.ViewHolders.Interfaces
{
    public interface IQuickTradeViewHolderHelper
    {
        void UpdateViewHeightIfNeeded();
        void AddAndBindProcessingView();
        void AttachEvents();
        void DetachEvents();
        void BindTransactionState();
    }
}
