/*
 * Parameters for preparing a web browser screen: title, URL, progress-bar flag, the view model
 * type to open in, two async close functions returning Task<bool>, and named JavaScript event
 * handlers. GetUrl returns the URL asynchronously and is the only member marked with UiMethod.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IWebBrowserPrepareParams
    {
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        bool ShowProgressBarBeforeNavigation { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        Type OpenInViewModelType { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        Func<Task<bool>> CloseConfirmationFunc { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        Func<Task<bool>> CustomCloseFunc { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// Handlers are keyed by string and receive a string argument; the dictionary allows one
        /// handler per key.
        /// </summary>
        IDictionary<string, Action<string>> JavaScriptEventHandlers { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [UiMethod(UiThreadUsage.NotApplicable)]
        Task<string> GetUrl();
    }
}
