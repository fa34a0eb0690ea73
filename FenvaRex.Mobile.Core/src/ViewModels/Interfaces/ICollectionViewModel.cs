namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A view model shown as a set of tabs, one per item.
    /// </summary>
    public interface ICollectionViewModel<TItem>
    {
    }
}
