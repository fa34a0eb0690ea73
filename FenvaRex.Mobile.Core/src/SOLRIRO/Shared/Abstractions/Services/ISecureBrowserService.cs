namespace SOLRIRO.Shared.Abstractions.Services
{
    using System.Runtime.CompilerServices;

    /// <summary>
    ///    Defines the <see cref="ISecureBrowserService" />
    /// </summary>
    public interface ISecureBrowserService
    {
        #region Methods

        /// <summary>
        ///     Opens the given URL inside the app.
        /// </summary>
        /// <param name="url">  Url</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenUrl(string url);

        #endregion
    }
}
