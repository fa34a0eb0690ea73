using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    /// <summary>
    /// Notified when network connectivity changes.
    /// </summary>
    public interface IConnectionChangedReceiver
    {
        /// <summary>
        /// Called when the connection comes back.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnConnectionRestored();

        /// <summary>
        /// Called when the connection drops.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnConnectionLost();
    }
}
