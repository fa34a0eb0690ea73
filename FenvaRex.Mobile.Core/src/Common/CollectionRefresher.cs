namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// The observable collection the news list refreshes its headlines in.
    /// </summary>
    public class CollectionRefresher<T> : CiConcurrentObservableCollection<T>
    {
    }
}
