/*
 * Records navigation history as HistoryEntry items. Navigation, close, destroy and pop-to-root
 * events come in keyed by view-model type, and the current entry and the full list are read back.
 * The history can also be dumped as text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IHistoryService
    {
        HistoryEntry Current { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// This is an IReadOnlyList, so callers can read the history but cannot change it through
        /// this member.
        /// </summary>
        IReadOnlyList<HistoryEntry> History { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnNavigated(Type viewModelType, InvocationOrigin invocationOrigin);

        /// <summary>
        /// This overload also takes a second, inner view-model type together with the outer one and
        /// the origin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnNavigated(Type viewModelType, Type innerViewModelType, InvocationOrigin invocationOrigin);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnClosed(Type viewModelType);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnPopToRoot();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string DumpCurrentHistory();

        /// <summary>
        /// This is a separate call from OnClosed, so closing a view model and destroying it reach
        /// the history as two distinct events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnDestroyed(Type viewModelType);
    
        /// <summary>
        /// The view model on top of the history.
        /// </summary>
        object TopContext { get; }

        /// <summary>
        /// Records that the view of the view-model type has appeared.
        /// </summary>
        void EnterRoute(Type viewModelType);
    }
}
