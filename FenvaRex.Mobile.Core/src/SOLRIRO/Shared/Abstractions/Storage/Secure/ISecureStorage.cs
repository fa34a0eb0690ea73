namespace SOLRIRO.Shared.Abstractions.Storage.Secure
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    ///<summary>
    /// ISecureStorage
    ///</summary>
    public interface ISecureStorage
    {
        #region Methods

        /// <summary>
        /// Encrypts the value an adds to the storage
        /// </summary>
        /// <typeparam name="TValue">value type</typeparam>
        /// <param name="settingsKey">settings ket</param>
        /// <param name="value">value</param>
        /// <returns>
        /// The <see cref="Task"/>
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task AddOrUpdateValueAsync<TValue>(string settingsKey, TValue value);

        /// <summary>
        /// Get decrypted value from encrypted storage or use default(null)
        /// </summary>
        /// <typeparam name="TValue">value type</typeparam>
        /// <param name="settingsKey">settings key</param>
        /// <param name="defaultValue">dafault value</param>
        /// <returns>
        ///     The <see cref="Task"/>
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<TValue> GetValueAsync<TValue>(string settingsKey, TValue defaultValue = default);

        /// <summary>
        /// Get decrypted value from encrypted storage or use default(null)
        /// </summary>
        /// <param name="settingsKey">settings key</param>
        /// <param name="defaultValue">dafault value</param>
        /// <returns>
        ///     The <see cref="Task"/>
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<string> GetPlainValueAsync(string settingsKey, string defaultValue = null);

        /// <summary>
        ///     Remove All items form secure storage
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAll();

        #endregion
    }
}
