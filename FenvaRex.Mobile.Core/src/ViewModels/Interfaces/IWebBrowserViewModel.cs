namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using MvvmCross.Commands;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    /// <summary>
    ///    Defines the <see cref="IWebBrowserViewModel" />
    /// </summary>
    public interface IWebBrowserViewModel : IViewModelBase
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the Url
        /// </summary>
        string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        ///     Indicates whether page was loaded
        /// </summary>
        bool PageLoaded { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        ///     Indicates whether progress bar should be shown before navigation
        /// </summary>
        bool ShowProgressBarBeforeNavigation { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        ///     Gets a value indicating whether ShouldHideWebViewAndProgressForMetaTrader
        /// </summary>
        bool ShouldHideWebViewAndProgressForMetaTrader { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the RequestCloseConfirmation
        /// </summary>
        Func<Task<bool>> RequestCloseConfirmation { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the EvaluateJavaScriptInteraction
        /// </summary>
        ICiInteraction<string> EvaluateJavaScriptInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets Browser Close command.
        /// </summary>
        IMvxAsyncCommand CloseBrowserCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Set of event handlers, where key is event name and value is the handler.
        /// </summary>
        IDictionary<string, Action<string>> JavaScriptEventHandlers { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the specified phone number in the native dialer
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenDialer(string phoneNumber);

        /// <summary>
        /// Opens the url in the native browser if possible. 
        /// (Opens url natively out of the app always)
        /// </summary>
        /// <param name="uri">The url to be opened natively</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenInNativeLauncher(System.Uri uri);

        #endregion
    }
}
