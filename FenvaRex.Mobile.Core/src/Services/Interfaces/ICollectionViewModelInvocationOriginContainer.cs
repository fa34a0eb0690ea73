/*
 * Keeps an InvocationOrigin per view-model type: it can be saved from an MvvmCross navigation
 * request, read back by type, or removed for a type.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICollectionViewModelInvocationOriginContainer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Remove(Type requestViewModelType);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveIfNeeded(MvxViewModelRequest request);

        /// <summary>
        /// If defaultValue is left out, the call passes InvocationOrigin.Unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        InvocationOrigin TryGet(Type type, InvocationOrigin defaultValue = InvocationOrigin.Unknown);
    }
}
