/*
 * Carries a deferred async callback for navigating to the requested view model; nothing runs until
 * it is invoked and awaited.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IShellViewModelNavigationParams
    {
        Func<Task> NavigateToRequestedViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
