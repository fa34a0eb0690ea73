/*
 * Contract for one key-value row whose value can be overridden. It exposes the key, the overriding
 * value and whether an override is set, plus async commands for tapping the row and for removing
 * it.
 */
#region Using Directives

using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface IKVPSpoofingPO : IPOBase
    {
        string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string OverwrittenValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool HasOverwrite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Both commands are IMvxAsyncCommand, so a view bound to them runs them as async MvvmCross
        /// commands.
        /// </summary>
        IMvxAsyncCommand ClickedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IMvxAsyncCommand RemoveCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
