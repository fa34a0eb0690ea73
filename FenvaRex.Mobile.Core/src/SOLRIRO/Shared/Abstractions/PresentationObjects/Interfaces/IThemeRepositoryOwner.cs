namespace SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces
{
    using global::FenvaRex.Mobile.Core.Services.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Defines the <see cref="IThemeRepositoryOwner" />
    /// </summary>
    public interface IThemeRepositoryOwner
    {
        /// <summary>
        /// Gets the <see cref="IThemeRepository" />
        /// </summary>
        IThemeRepository ThemeRepository { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
