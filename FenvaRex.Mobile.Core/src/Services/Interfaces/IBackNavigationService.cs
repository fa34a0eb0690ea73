/*
 * Close takes any number of view model types through params, including none, as the ones to close.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IBackNavigationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Close(params Type[] vmsToClose);
    }
}
