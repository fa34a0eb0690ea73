namespace SOLRIRO.Shared.Abstractions.Storage
{
    using System;

    /// <summary>
    ///     Updates of a stored value from its current form.
    /// </summary>
    public static class StorageExtensions
    {
        /// <summary>
        ///     Stores what the update makes of the stored string (null when nothing is stored yet).
        /// </summary>
        public static bool TryUpdateStore(this IStorage storage, string settingsKey, Func<string, string> update)
        {
            var updated = update(storage.GetValueOrDefault<string>(settingsKey));
            storage.AddOrUpdateValue(settingsKey, updated);
            return true;
        }
    }
}
