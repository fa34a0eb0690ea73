/*
 * Acts on web links for the account application flow. CreateNavigationCommand returns an MvvmCross
 * command for a link so that a view can bind it, while NavigateToSecureWebBrowser and
 * StartWebBrowserApplicationProcess act on a link when called, the first synchronously and the
 * second as an awaitable task.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces
{
    /// <summary>
    /// This service handles navigation to external web browser addresses.
    /// </summary>
    public interface IApplyForAccountWebBrowserHandlerService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMvxCommand CreateNavigationCommand(IWebLink webLink);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NavigateToSecureWebBrowser(IWebLink webLink);

        /// <summary>
        /// Takes an options parameter object rather than a link.
        /// </summary>
        void AddAccountOptions(AddAccountOptionsParam parameter);

        Task StartWebBrowserApplicationProcess(IWebLink webLink);
    }
}
