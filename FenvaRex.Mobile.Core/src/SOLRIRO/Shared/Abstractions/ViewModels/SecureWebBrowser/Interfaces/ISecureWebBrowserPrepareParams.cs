namespace SOLRIRO.Shared.Abstractions.ViewModels.SecureWebBrowser.Interfaces
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Defines the <see cref="ISecureWebBrowserPrepareParams" />
    /// </summary>
    public interface ISecureWebBrowserPrepareParams
    {
        /// <summary>
        /// Gets the <see cref="string"/>
        /// </summary>
        string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
