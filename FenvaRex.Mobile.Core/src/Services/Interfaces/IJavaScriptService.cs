/*
 * Returns JavaScript as strings: OnReady works on a given script, and InjectCss builds one from
 * CSS text and a callback.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IJavaScriptService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string OnReady(string script);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string InjectCss(string css, string callback);
    }
}
