/*
 * Reports the current page three ways, each awaited: its name, its view model type and the
 * MvvmCross view model itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface INavigationInformationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<string> GetCurrentPageName();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<Type> GetCurrentPageViewModelType();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IMvxViewModel> GetCurrentPageViewModel();
    }
}
