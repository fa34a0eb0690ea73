using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Interfaces
{
    /// <summary>
    /// Subscription pattern.
    /// </summary>
    public interface ISubscriber
    {
        /// <summary>
        /// Gets a value indicating whether subscription is configured.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        bool Subscribed { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        /// <summary>
        /// Configures subscripton for changes to observable properties.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Subscribe();

        /// <summary>
        /// Removes subscripton for changes to observable properties.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Unsubscribe();
    
        /// <summary>
        /// The message observer that comes with the subscriber, whose observers a view model stops
        /// when it unsubscribes the subscriber; none unless the subscriber brings one.
        /// </summary>
        object MessageOberserver => null;
    }
}
