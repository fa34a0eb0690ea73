/*
 * One void call that hides the on-screen keyboard.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IKeyboardService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void HideKeyboard();
    }
}
