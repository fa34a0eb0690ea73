namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// A transaction option that changes what it shows when its ticket switches to or from the
    /// advanced ticket.
    /// </summary>
    public interface IRefreshAfterOptionsChangedConsumer
    {
        bool IsAdvancedTicket { set; }
    }
}
