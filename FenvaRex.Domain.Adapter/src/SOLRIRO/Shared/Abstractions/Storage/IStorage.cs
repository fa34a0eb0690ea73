namespace SOLRIRO.Shared.Abstractions.Storage
{
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     IStorage
    /// </summary>
    public interface IStorage
    {
        #region Methods

        /// <summary>
        ///     Encrypts the value an adds to the storage
        /// </summary>
        /// <typeparam name="TValue">   value type</typeparam>
        /// <param name="settingsKey">  settings ket</param>
        /// <param name="value">        value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdateValue<TValue>(string settingsKey, TValue value);

        /// <summary>
        ///     Get decrypted value from encrypted storage or use default(null)
        /// </summary>
        /// <typeparam name="TValue">       value type</typeparam>
        /// <param name="settingsKey">      settings key</param>
        /// <param name="defaultValue">     dafault value</param>
        /// <returns>                       value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TValue GetValueOrDefault<TValue>(string settingsKey, TValue defaultValue = default);

        /// <summary>
        ///     Returns whether settings key exists or not
        /// </summary>
        /// <param name="settingsKey">  key</param>
        /// <returns>                   does contain or not</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsKey(string settingsKey);

        #endregion
    }
}
