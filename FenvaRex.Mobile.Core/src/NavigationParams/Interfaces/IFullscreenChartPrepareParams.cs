/*
 * Declares navigation parameters for the fullscreen chart; it extends IMarketHolder and adds the
 * invocation origin and a smart-signal presentation object.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IFullscreenChartPrepareParams : IMarketHolder
    {
        InvocationOrigin InvocationOrigin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        ISmartSignalPO SmartSignalPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
