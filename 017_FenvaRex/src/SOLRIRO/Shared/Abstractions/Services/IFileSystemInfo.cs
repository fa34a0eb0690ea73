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

        #endregion
    }
}
