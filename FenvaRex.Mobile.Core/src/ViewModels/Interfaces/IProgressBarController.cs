namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The busy handler that shows a long operation as a progress bar (placing a trade or an order).
    /// </summary>
    public interface IProgressBarController : IBusyHandler
    {
    }
}
