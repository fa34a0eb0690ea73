/*
 * Controls the regulatory popups. Synchronous checks report whether any popup, or the AML one in
 * particular, is due. The ShowIfNeeded calls return an awaitable bool, and PresentedPopup is a
 * Task that callers can await.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IRegulatoryMessagesService
    {
        Task PresentedPopup { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ShowPIIMessageIfNeeded();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ShowAmlMessagesIfNeeded();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ShouldShowAnyPopups();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ShouldShowAmlPopup();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Reset();
    }
}
