/*
 * Declares a helper that returns a string for a file name and path.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Helpers
{
    public interface ICachedFileHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ReadFile(string fileName, string path);
    }
}
