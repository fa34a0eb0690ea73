namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces
{
    /// <summary>
    /// A listener whose updates are mapped to T.
    /// </summary>
    public interface IListenerBase<T> : IListenerBase where T : class, new()
    {
    }
}
