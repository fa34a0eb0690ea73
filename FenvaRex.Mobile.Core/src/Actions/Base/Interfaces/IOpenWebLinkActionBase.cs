/*
 * A guarded action that can also report, through CanExecute, whether it may run now.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IOpenWebLinkActionBase : IGuardedAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CanExecute();
    }
}
