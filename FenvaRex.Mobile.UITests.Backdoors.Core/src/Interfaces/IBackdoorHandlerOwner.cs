/*
 * Contract for an object that takes one string parameter for a backdoor call and returns a string.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IBackdoorHandlerOwner
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        string InvokeBackdoor(string parameter);
    }
}
