using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;
using MvvmCross.Commands;
using MvvmCross.Presenters.Hints;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Storage;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using NLog;
using FenvaRex.Mobile.Core.Utilities;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Exceptions;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.FenvaRex.Common.Interfaces;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract partial class ViewModelBase : MvxViewModel, IViewModelBase,
        IBindableBase, ITextSourceHolder, IThemeRepositoryOwner, IBusyHandler, IConnectionChangedReceiver,
        IInjector<IExtendedMvxNavigationService>, IInjector<IDialogService>, IInjector<IMvxMessenger>,
        IInjector<ILocalizationProvider>, IInjector<IConsoleWindowService>, IInjector<IUiTestBackdoorService>,
        IInjector<IConnectivityWatcher>, IInjector<IMapper>, IInjector<IExceptionGuard>, IInjector<IHistoryService>,
        IInjector<IMethodsInfoService>, IInjector<IDebugAnalyticsService>, IInjector<ITaskFactory>,
        IInjector<IApplicationStateWatcher>, IInjector<IThemeRepository>, Bases.Interfaces.IAutoClearOnForceClosedAppReload
    {
#pragma warning disable S4487, S2933 // Unread "private" fields should be removed
        private readonly List<IMessageObserver> _observers = new List<IMessageObserver>();

        private IConsoleWindowService _consoleWindowService;

        private IConnectivityWatcher _connectivityWatcher;

        private readonly IReloadPoolsWhenReconnectedAction _reloadPoolsWhenReconnectedAction;

        private bool _doNotInformHistoryAboutDestruction;

        private IMvxAsyncCommand _closeCommand;

        private IMvxAsyncCommand _closeToRootCommand;

        private bool _isBusy;

        private static Logger AnotarLogger;

        private Stopwatch _closeCommandStopwatch = null;

        private Stopwatch _closeToRootCommandStopwatch = null;

        private IDebugAnalyticsService _debugAnalyticsService;

        private IUiTestBackdoorService _uiTestsBackdoorService;
#pragma warning restore S4487 // Unread "private" fields should be removed

        #region Binded properties

        /// <summary>
        /// <br />
        /// Counterpart property in ViewModels that can signal "busy" state
        /// should have name IsBusy
        /// </summary>
        public virtual bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }

        /// <summary>
        /// Desctribe what is going on in <b>briefly</b> and a) adds 
        /// additional info for the user when <see cref="IsBusy"/> is true, b) 
        /// gives an useful diagnostic info for developers. <br />
        /// Counterpart property in ViewModels for user-facing information 
        /// about happening "busy" state should be BusyUserInfo
        /// </summary>
        public string BusyLabel { get; set; } = "";

        public FormattedText TitleFormatted { get; protected set; }

        #endregion

        #region Public core services


        public IThemeRepository ThemeRepository { get; private set; }

        #endregion

        #region Injected services

        public IMvxMessenger Messenger { get; private set; }

        public ILocalizationProvider LocalizationProvider { get; private set; }

        public string Title { get; protected set; }

        public IExceptionGuard ExceptionGuard { get; private set; }

        public NetworkAccess CurrentNetworkState => _connectivityWatcher.CurrentNetworkAccess;

        #endregion

        #region Local fields

        public IMvxAsyncCommand CloseCommand => _closeCommand ?? (_closeCommand = new MvxAsyncCommand(
            async () =>
            {
                StartMeasureCloseCommand();

                await NavigationService.Close(this).ConfigureAwait(continueOnCapturedContext: true);

                EndMeasureCloseCommand();
            }));

        public IMvxAsyncCommand CloseToRootCommand => _closeToRootCommand ?? (_closeToRootCommand = new MvxAsyncCommand(
            async () =>
            {
                StartMeasureCloseToRootCommand();

                await NavigationService.ChangePresentation(new MvxPopToRootPresentationHint()).ConfigureAwait(continueOnCapturedContext: true);

                EndMeasureCloseToRootCommand();
            }));

        protected IExtendedMvxNavigationService NavigationService { get; private set; }

        protected IHistoryService HistoryService { get; private set; }

        protected IDialogService DialogService { get; private set; }

        protected IMethodsInfoService MethodsInfoService { get; private set; }

        [Obsolete("Modular Monolith - temporary change")]
        protected IApplicationStateWatcher ApplicationStateWatcher { get; private set; }

        protected ITaskFactory TaskFactory { get; private set; }

        protected IMapper Mapper { get; private set; }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase()
        {
            // The screen hears of a lost or restored connection while it is open.
            _observers.Add(new ServicesReloadWhenReconnectedMessageObserver(this));
            // It hears the app start, go to the background and come back; back connected, its views read anew.
            _observers.Add(new ApplicationStateChangedMessageObserver(this, _ => UpdateViewModel(true)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase(IReloadPoolsWhenReconnectedAction reloadPoolsWhenReconnectedAction) : this()
        {
            _reloadPoolsWhenReconnectedAction = reloadPoolsWhenReconnectedAction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare()
        {
            base.Prepare();
        }

        /// <summary>
        /// Runs the view model's own initialization when MvvmCross initializes it.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await InitializeViewModel();
        }

        protected virtual Task InitializeViewModel() => Task.CompletedTask;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewStart()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewResume()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewEnd()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ViewPause()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void ViewAppearing()
        {
            try
            {
                base.ViewAppearing();

                _consoleWindowService.HideConsoleWindow();
            }
            catch (Exception e)
            {
                ExceptionGuard.Report(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void ViewDisappearing()
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void ViewAppeared()
        {
            try
            {
                base.ViewAppeared();

                if (_debugAnalyticsService != null && Settings.IsUiTestsMutedAnalyticsMode)
                    try
                    {
                        
                        _debugAnalyticsService.IsSuppressingOfflineReports = true;
                        _debugAnalyticsService.EndSessionAsync().FireAndForget();
                        
                    }
                    catch (Exception ex)
                    {
                        ExceptionGuard.Analyze(ex);
                    }
            }
            catch (Exception e)
            {
                ExceptionGuard.Report(e);
            }

            try
            {
                if(!_doNotInformHistoryAboutDestruction && HistoryService.TopContext as ConfirmMfaPointsViewModel == null)
                    HistoryService.EnterRoute(GetType());
            }
            catch (Exception e)
            {
                ExceptionGuard.Report(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void ViewDisappeared()
        {
            try
            {
                base.ViewDisappeared();
            }
            catch (Exception e)
            {
                ExceptionGuard.Report(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnConnectionRestored()
        {
            // The screen that was handed the reload action reloads the pools with the connection back.
            _reloadPoolsWhenReconnectedAction?.ExecuteGuarded().FireAndForget();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnConnectionLost()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void WillStart()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnAttachEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDetachEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            _toDispose.ForEach(item => item.Dispose());
            _toDispose.Clear();
        }

        /// <summary>
        /// unsubscribe in <see cref="IViewModelBase.StopObserversOnDisappearing"/>
        /// </summary>
        /// <param name="subscribers"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void UnsubscribeItems(IEnumerable<ISubscriber> subscribers)
        {
            _observers
                .Where(o => subscribers.Any(s => s.MessageOberserver?.GetType().BaseType.GenericTypeArguments.First() == o.GetType()))
                .ToList()
                .ForEach(o => o.Stop());

            _observers.Clear();
        }

        /// <summary>
        /// Runs the given step on each of this view model's messenger observers.
        /// </summary>
        protected void ProcessMessengerObserver(Action<IMessageObserver> process) => _observers.ForEach(process);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IViewModelBase.StartObservers()
        {
            _observers.ForEach(o => o.Start(Messenger));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IViewModelBase.StopObserversOnDisappearing()
        {
            _observers.Where(o => o.HasOption(MessageObserverOptions.UnsubscribeOnDisappearing)).ToList().ForEach(o => o.Stop());

            _observers.RemoveAll(o => o.HasOption(MessageObserverOptions.DoNotKeepAfterStoppping | MessageObserverOptions.UnsubscribeOnDisappearing));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IViewModelBase.StopObservers()
        {
            _observers.Where(o => o.HasOption(MessageObserverOptions.UnsubscribeOnDestroying)).ToList().ForEach(o => o.Stop());

            _observers.RemoveAll(o => o.HasOption(MessageObserverOptions.DoNotKeepAfterStoppping | MessageObserverOptions.UnsubscribeOnDestroying));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<ILocalizationProvider>.Inject(ILocalizationProvider service)
        {
            LocalizationProvider = service;
            // The screen's title is its TitleAttribute's key in the current language (as NavigationMenuItem reads it);
            // a title the screen set itself stays.
            var titleKey = GetType().GetAttribute<TitleAttribute>()?.TitleKey;
            if (Title == null && !string.IsNullOrEmpty(titleKey))
                Title = service[titleKey];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IMapper>.Inject(IMapper service)
        {
            Mapper = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IDialogService>.Inject(IDialogService service)
        {
            DialogService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IExtendedMvxNavigationService>.Inject(IExtendedMvxNavigationService service)
        {
            NavigationService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IMvxMessenger>.Inject(IMvxMessenger service)
        {
            Messenger = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IConsoleWindowService>.Inject(IConsoleWindowService service)
        {
            _consoleWindowService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IConnectivityWatcher>.Inject(IConnectivityWatcher service)
        {
            _connectivityWatcher = service;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IUiTestBackdoorService>.Inject(IUiTestBackdoorService service)
        {
            _uiTestsBackdoorService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IExceptionGuard>.Inject(IExceptionGuard service)
        {
            ExceptionGuard = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IHistoryService>.Inject(IHistoryService service)
        {
            HistoryService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IMethodsInfoService>.Inject(IMethodsInfoService service)
        {
            MethodsInfoService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IDebugAnalyticsService>.Inject(IDebugAnalyticsService service)
        {
            _debugAnalyticsService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<ITaskFactory>.Inject(ITaskFactory service)
        {
            TaskFactory = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IApplicationStateWatcher>.Inject(IApplicationStateWatcher service)
        {
            ApplicationStateWatcher = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInjector<IThemeRepository>.Inject(IThemeRepository service)
        {
            ThemeRepository = service;
        }

        #region Owned objects and guarded steps

        private readonly List<IDisposable> _toDispose = new List<IDisposable>();

        /// <summary>
        /// Keeps the object to be disposed with this view model; a collection learns that this view model owns it.
        /// </summary>
        protected T NewToDispose<T>(T item)
        {
            if (item is Common.IOwnedCollection owned)
                owned.Owner = this;
            if (item is IDisposable disposable)
                _toDispose.Add(disposable);
            return item;
        }

        /// <summary>
        /// Runs the named step under the exception guard, so a failure is reported instead of escaping.
        /// </summary>
        protected Task CiCatchAsync(string name, Func<Task> step) => ExceptionGuard.Guard(this, step);

        /// <summary>
        /// An async command whose run goes under the exception guard, so a failure is reported instead of escaping.
        /// </summary>
        protected IMvxCommand ToMvxCommand(Func<object, Task> execute) =>
            new MvxAsyncCommand<object>(parameter => CiCatchAsync(nameof(ToMvxCommand), () => execute(parameter)));

        /// <summary>
        /// A reload in place lets go of what this view model owns, as when its view is destroyed.
        /// </summary>
        public void AutoClearOnForceClosedAppReload() => ViewDestroy();

        #endregion

        #region Peformance [Conditional]

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StartMeasureCloseCommand()
        {
            _closeCommandStopwatch = Stopwatch.StartNew();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void EndMeasureCloseCommand()
        {
            var elapsed = _closeCommandStopwatch.ElapsedMilliseconds;

#if DEBUG
            System.Diagnostics.Debug.WriteLine($"{System.Environment.NewLine}");
            System.Diagnostics.Debug.WriteLine($"Close Command took {elapsed} milliseconds");
            System.Diagnostics.Debug.WriteLine($"{System.Environment.NewLine}");
#endif
            DialogService.ShowToast($"Close Command took {elapsed} milliseconds");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StartMeasureCloseToRootCommand()
        {
            _closeToRootCommandStopwatch = Stopwatch.StartNew();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void EndMeasureCloseToRootCommand()
        {
            var elapsed = _closeToRootCommandStopwatch.ElapsedMilliseconds;

#if DEBUG
            System.Diagnostics.Debug.WriteLine($"{System.Environment.NewLine}");
            System.Diagnostics.Debug.WriteLine($"Close To Root Command took {elapsed} milliseconds");
            System.Diagnostics.Debug.WriteLine($"{System.Environment.NewLine}");
#endif
            DialogService.ShowToast($"Close To Root Command took {elapsed} milliseconds");
        }

        #endregion
    }

}
