namespace SOLRIRO.Shared.Abstractions.ViewModels.SecureWebBrowser.Interfaces
{
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     Defines the <see cref="ISecureWebBrowserViewModel" />
    /// </summary>
    public interface ISecureWebBrowserViewModel
    {
        #region Properties

        /// <summary>
        ///     Gets the Url
        /// </summary>
        string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion
    }
}
