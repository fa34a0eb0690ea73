namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    /// <summary>
    /// An observer that lives for the whole app session rather than for one screen.
    /// </summary>
    public interface IPersistentMessageObserver : IMessageObserver
    {
    }
}
