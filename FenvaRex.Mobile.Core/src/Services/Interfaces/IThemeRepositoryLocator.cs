/*
 * Gives access to the IThemeRepository in use through one read-only property.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IThemeRepositoryLocator
    {
        IThemeRepository Repository { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
