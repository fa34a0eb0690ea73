/*
 * Abstract MvvmCross view model base that replaces the framework's appearing and disappearing
 * callbacks with ViewStart, ViewResume, ViewPause and ViewEnd, and seals the old ones. It keeps a
 * list of message observers: ViewStart starts those not yet running, and Dispose(true) disposes
 * all of them. AttachEvents and DetachEvents hook and unhook the CanExecuteChanged events of the
 * two close commands and must be called in pairs. Stopwatch helpers for the close commands exist
 * only in builds with PERFORMANCE_CHECK and report runs over 500 ms to debug analytics.
 */
using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Dev;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Commands;
using MvvmCross.Views;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract partial class ViewModelBase2 : MvxViewModel, IViewModelBase2
    {
        /// <summary>
        /// Observers tied to this view model's lifetime; started on ViewStart and stopped or
        /// disposed by the private helpers below.
        /// </summary>
        private readonly List<IMessageObserver> _observers;

        private readonly IConsoleWindowService _consoleWindowService;

        private readonly IDebugAnalyticsService _debugAnalyticsService;

        private readonly IUiTestBackdoorService _uiTestsBackdoorService;

        /// <summary>
        /// Reset to false on every ViewStart.
        /// </summary>
        private bool _doNotInformHistoryAboutDestruction;

        /// <summary>
        /// Command fields read by AttachEvents and DetachEvents; both must be set before either is
        /// called.
        /// </summary>
        private IMvxAsyncCommand _closeCommand;

        private IMvxAsyncCommand _closeToRootCommand;

        private bool _isBusy;
        
        /// <summary>
        /// Created anew by each Start call, so End measures only the time since the last Start.
        /// </summary>
        private Stopwatch _closeCommandStopwatch;
        
        private Stopwatch _closeToRootCommandStopwatch;

        private readonly IMvxMessenger _messenger;

        private readonly ILocalizationProvider _localizationProvider;

        private readonly IExtendedMvxNavigationService _navigationService;

        private readonly IHistoryService _historyService;

        private readonly IMethodsInfoService _methodsInfoService;

        /// <summary>
        /// The last parameter is optional and defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase2(
            IExtendedMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider,
            IHistoryService historyService,
            IMvxMessenger messenger,
            IDevRelatedDependencies devRelatedDependencies = null)
        {
        }

        #region Properties

        public virtual bool IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private string busyLabelValue;

        public string BusyLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public IThemeRepository ThemeRepository
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IMvxMessenger Messenger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public ILocalizationProvider LocalizationProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private string title;

        /// <summary>
        /// Readable by bindings; only this class and subclasses can set it.
        /// </summary>
        public string Title
        {
            get => title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }

        /// <summary>
        /// If currently presented ViewModel is a popup - it is closed without pushing any stack, otherwise it simulates back navigation.
        /// </summary>
        public IMvxAsyncCommand CloseCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IMvxAsyncCommand CloseToRootCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        protected IExtendedMvxNavigationService NavigationService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        protected IHistoryService HistoryService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        protected IMethodsInfoService MethodsInfoService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Standard dispose pattern: cleanup runs through the virtual Dispose(bool), and
        /// SuppressFinalize tells the runtime not to call a finalizer afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare()
        {
        }

        /// <summary>
        ///     This method is very similar to obsolete ViewAppearing method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewStart()
        {
            // Restore IsBusy value
            IsBusy = false;
            // Each ViewStart reruns this; the IsStarted filter in StartObservers keeps an observer
            // that is already running from being started again.
            StartObservers();

            _doNotInformHistoryAboutDestruction = false;
        }

        /// <summary>
        ///     This method is very similar to ViewAppeared method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewResume()
        {
        }

        /// <summary>
        ///     This method is very similar to ViewDisappeared method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewEnd()
        {
        }

        /// <summary>
        ///     This method is very similar to ViewDisappearing method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewPause()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AttachEvents()
        {
            // Calling this twice without DetachEvents adds the handler twice, so it runs twice per
            // change; pair each call with DetachEvents.
            _closeCommand.CanExecuteChanged += HandleCanExecuteChanged;
            _closeToRootCommand.CanExecuteChanged += HandleCanExecuteChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DetachEvents()
        {
            // Removes the same method group added in AttachEvents; removing a handler that was
            // never added does nothing.
            _closeCommand.CanExecuteChanged -= HandleCanExecuteChanged;
            _closeToRootCommand.CanExecuteChanged -= HandleCanExecuteChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
        }

        /// <summary>
        /// Observers are disposed only on the explicit dispose path; when disposing is false
        /// nothing here runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                StopObservers();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartObservers() => _observers
            .Where(x => !x.IsStarted)
            .ForEach(x => x.StartObserver());

        /// <summary>
        /// Stops every observer without disposing it, unlike StopObservers, which disposes each
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopObserversOnDisappearing() => _observers
            .ForEach(x => x.StopObserver());

        /// <summary>
        /// Disposes every observer; within this class it is reached only from Dispose(true).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopObservers() => _observers
            .ForEach(x => x.Dispose());

        /// <summary>
        /// Conditional: the compiler drops calls to this method unless PERFORMANCE_CHECK is
        /// defined, so normal builds pay nothing and the stopwatch stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StartMeasureCloseCommand()
        {
            _closeCommandStopwatch = new Stopwatch();
            _closeCommandStopwatch.Start();
        }
        
        /// <summary>
        /// Also conditional on PERFORMANCE_CHECK, so start and end calls vanish together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void EndMeasureCloseCommand()
        {
            // Needs StartMeasureCloseCommand to have run first, since the stopwatch is created
            // there. Example: 620 ms exceeds 500, so an event with the comment "Method
            // <type>.CloseCommand" is sent, while 480 ms sends nothing; the ?. skips tracking when
            // no debug analytics service is present.
            _closeCommandStopwatch.Stop();
            if(_closeCommandStopwatch.Elapsed.TotalMilliseconds > 500)
                _debugAnalyticsService?.TrackEvent(DebugAnalyticsConstants.LONGER_THEN_500_MS_OPERATION,
                    new Dictionary<string, string>
                    {
                        {"comment", $"Method {GetType().Name}.{nameof(CloseCommand)}"}
                    });
        }
        
        /// <summary>
        /// Same scheme as the close-command pair, with its own stopwatch so both can be timed at
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StartMeasureCloseToRootCommand()
        {
            _closeToRootCommandStopwatch = new Stopwatch();
            _closeToRootCommandStopwatch.Start();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void EndMeasureCloseToRootCommand()
        {
            // The comment names CloseToRootCommand and the runtime type, so reports show which
            // subclass was slow.
            _closeToRootCommandStopwatch.Stop();
            if(_closeToRootCommandStopwatch.Elapsed.TotalMilliseconds > 500)
                _debugAnalyticsService?.TrackEvent(DebugAnalyticsConstants.LONGER_THEN_500_MS_OPERATION,
                    new Dictionary<string, string>
                    {
                        {"comment", $"Method {GetType().Name}.{nameof(CloseToRootCommand)}"}
                    });
        }

        #region Obsolete methods

        /// <summary>
        /// Sealed and marked obsolete as an error: subclasses cannot override these and direct
        /// calls through this type fail to compile; each message points to its View* replacement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use ViewStart() method instead.", true)]
        public sealed override void ViewAppearing()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use ViewPause() method instead.", true)]
        public sealed override void ViewDisappearing()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use ViewResume() method instead.", true)]
        public sealed override void ViewAppeared()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use ViewEnd() method instead.", true)]
        public sealed override void ViewDisappeared()
        {
        }

        #endregion
    }
}
