namespace SOLRIRO.Plugins.Cache.Plugins
{
    /// <summary>
    /// Keyed store the delayed cache keeps its data in.
    /// </summary>
    public interface IStorage
    {
        bool HasData(string key);

        T GetData<T>(string key);

        void SetData<T>(string key, T data);
    }
}
