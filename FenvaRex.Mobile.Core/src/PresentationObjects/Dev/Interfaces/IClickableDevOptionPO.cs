/*
 * A developer option that can be tapped, and runs an async MvvmCross command when it is.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface IClickableDevOptionPO : IDevOptionPO
    {        
        IMvxAsyncCommand ClickCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
