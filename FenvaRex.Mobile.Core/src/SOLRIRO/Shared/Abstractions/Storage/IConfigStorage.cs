namespace SOLRIRO.Shared.Abstractions.Storage
{
    /// <summary>
    /// Persists the configuration switches set from the developer options.
    /// </summary>
    public interface IConfigStorage
    {
        bool? PpeApiIsEnabled { set; }

        bool? OnlyMockedDataEnabled { get; set; }
    }
}
