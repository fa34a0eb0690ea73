namespace SOLRIRO.Shared.Abstractions.Services
{
    /// <summary>
    ///    Defines the <see cref="IFileSystemInfo" />
    /// </summary>
    public interface IFileSystemInfo
    {
        #region Properties

        /// <summary>
        ///     Gets the AppDataDirectory
        /// </summary>
        string AppDataDirectory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the CacheDirectory (the OS may clear it)
        /// </summary>
        string CacheDirectory { get; }

        /// <summary>
        ///     Gets the DefaultDirectory, where the app's own files (e.g. logs) are kept
        /// </summary>
        string DefaultDirectory { get; }

        #endregion
    }
}
