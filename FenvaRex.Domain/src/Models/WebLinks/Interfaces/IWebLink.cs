/*
 * A titled web link whose address is read as a string, with CanCreateUrl telling whether an
 * address can be built.
 */
namespace FenvaRex.Domain.Models.WebLinks.Interfaces
{
    public interface IWebLink
    {
        string Title { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        string Url { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        bool CanCreateUrl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
