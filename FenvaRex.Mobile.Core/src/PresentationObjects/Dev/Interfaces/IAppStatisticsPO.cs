/*
 * A developer toggle with a text label and an on/off state. SwitchOnChangedCommand takes a bool,
 * which is the switch's new position.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface IAppStatisticsPO : IPOBase
    {        
        string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsOn { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Typed as IMvxCommand&lt;bool&gt;, so the value passed is the switch's new state.
        /// </summary>
        IMvxCommand<bool> SwitchOnChangedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
