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

        /// <summary>
        /// Whether the screen is connected; turning it on or off tells the screen the connection came back or dropped.
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// Refreshes what the screen's views show, unless <paramref name="shouldUpdateViewModel"/> is off.
        /// </summary>
        void UpdateViewModel(bool shouldUpdateViewModel);
    }
}
