/*
 * Describes an observer that is started against an MvvmCross IMvxMessenger, stopped again, and
 * reports through IsObserving whether it is running. It extends IDisposable, so its owner also has
 * to dispose it. Of the two flags, only ShouldStopOnDisappearing has a setter, and that setter is
 * marked RequiredAlways.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Plugin.Messenger;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    public interface IMessageObserver : IDisposable
    {
        bool IsObserving { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool ShouldStopOnDisappearing { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] [UiMethod(UiThreadUsage.RequiredAlways)] set; }

        bool ShouldStopOnDestroy { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The messenger is passed to Start rather than held by the interface, so each start uses
        /// whichever messenger the caller gives.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start(IMvxMessenger messenger);

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Stop();
    
        /// <summary>
        /// True when the observer is set for every option given.
        /// </summary>
        bool HasOption(MessageObserverOptions options);
    }
}
