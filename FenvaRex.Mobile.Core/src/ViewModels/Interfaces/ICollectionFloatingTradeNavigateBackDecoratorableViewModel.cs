namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Marks a collection screen whose floating trade panel navigates back through the history
    /// decorator; the history treats it as a plain screen, not a collection screen.
    /// </summary>
    public interface ICollectionFloatingTradeNavigateBackDecoratorableViewModel
    {
    }
}
