/*
 * Reports ApplicationState changes through a single Inform call and leaves the response to each
 * state to the implementation.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IApplicationStateInformer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Inform(ApplicationState state);
    }
}
