/*
 * Declares a presenter with two text outputs, ShowError and ShowHint, each taking one string.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IMessagePresenter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowError(string error);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowHint(string hint);
    }
}
