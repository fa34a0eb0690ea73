/*
 * Declares a developer option that adds an async MvvmCross ClickCommand to IDevOption's key and
 * nesting flag.
 */
using System.Runtime.CompilerServices;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Models.Dev.Interfaces
{
    public interface IClickableDevOption : IDevOption
    {
        IMvxAsyncCommand ClickCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
