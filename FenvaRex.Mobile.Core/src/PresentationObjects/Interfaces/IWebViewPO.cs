/*
 * Minimal contract that supplies a web view with a read-only Url string.
 */
#region Using Directives

using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Interfaces
{
    public interface IWebViewPO
    {
        string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
