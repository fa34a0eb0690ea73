/*
 * Base for view models that drive an embedded web page, typed by the navigation parameter. It
 * holds the page's bindable state (URL, loaded flag, progress-bar flag), a JavaScript evaluation
 * interaction, a map of handlers for page events and close hooks a subclass can set. Dialer and
 * native-launcher actions arrive through the two IInjector interfaces and are used only once
 * injected. The constructor builds the interaction and a close command that prefers
 * CustomCloseAction over a plain navigation close.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Dev;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	public abstract class WebBrowserViewModelBase<T> : ViewModelBase<T>, IWebBrowserViewModel, IInjector<IOpenDialerAction>, IInjector<INativeLauncherAction>
	{
		private IOpenDialerAction _openDialerAction;

		private INativeLauncherAction _nativeLauncherAction;

        #region Inherited

        private string url;

        /// <summary>
        /// SetProperty stores the value and raises PropertyChanged only when it differs from the
        /// current one.
        /// </summary>
        public string Url
        {
            get => url;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref url, value);
        }

        private bool pageLoaded;

        public bool PageLoaded
        {
            get => pageLoaded;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref pageLoaded, value);
        }

        private bool showProgressBarBeforeNavigation;

        public bool ShowProgressBarBeforeNavigation
        {
            get => showProgressBarBeforeNavigation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref showProgressBarBeforeNavigation, value);
        }

        /// <summary>
        /// With no setter, this stays false unless a subclass overrides it.
        /// </summary>
        public virtual bool ShouldHideWebViewAndProgressForMetaTrader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// This and the delegates below are set only by subclasses and read as null until then.
        /// </summary>
        private Func<Task<bool>> _requestCloseConfirmation;

        public Func<Task<bool>> RequestCloseConfirmation
        {
            get => _requestCloseConfirmation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _requestCloseConfirmation = value;
            }
        }

        private Func<Task<bool>> _customCloseAction;

        public Func<Task<bool>> CustomCloseAction
        {
            get => _customCloseAction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _customCloseAction = value;
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so every reader sees the same
        /// instance.
        /// </summary>
        private readonly ICiInteraction<string> _evaluateJavaScriptInteraction;

        public ICiInteraction<string> EvaluateJavaScriptInteraction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _evaluateJavaScriptInteraction;
        }

        private IMvxAsyncCommand _closeBrowserCommand;

        public IMvxAsyncCommand CloseBrowserCommand
        {
            get => _closeBrowserCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _closeBrowserCommand = value;
            }
        }

        /// <summary>
        /// Maps a string key to a handler taking a string; null until a subclass assigns it.
        /// </summary>
        private IDictionary<string, Action<string>> _javaScriptEventHandlers;

        public IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            get => _javaScriptEventHandlers;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _javaScriptEventHandlers = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenDialer(string phoneNumber)
        {
            // Does nothing when no dialer action has been injected; the number is passed through
            // unchanged.
            _openDialerAction?.ExecuteGuarded(phoneNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenInNativeLauncher(Uri uri)
        {
            _nativeLauncherAction?.ExecuteGuarded(uri);
        }

        #endregion

        #region Injection

        /// <summary>
        /// Explicit implementations: injection happens only through an IInjector reference, and
        /// each call replaces the previously stored action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IOpenDialerAction>.Inject(IOpenDialerAction service) => _openDialerAction = service;

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<INativeLauncherAction>.Inject(INativeLauncherAction service) => _nativeLauncherAction = service;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebBrowserViewModelBase() : base()
		{
            // If CustomCloseAction is null, or returns a null task, the ?? falls back to
            // NavigationService.Close(this); otherwise the command awaits the custom task.
            _evaluateJavaScriptInteraction = new CiInteraction<string>();
            // The view's back button closes the page; a subclass's CustomCloseAction takes the close over.
            _closeBrowserCommand = new MvxAsyncCommand(() => CustomCloseAction?.Invoke() ?? NavigationService.Close(this));
        }
    }
}
