using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    /// <summary>
    /// Steps are held as a list of types, and _step is the index of the current entry in that list.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class FirstTimeSetUpOrchestrator : IFirstTimeSetUpOrchestrator
    {
        private readonly IFirstTimeSetUpStepsProvider _firstTimeSetUpStepsProvider;
        private List<Type> _steps;
        private readonly IConfigService _configService;
        private readonly IMvxNavigationService _navigationService;
        private readonly IUserRepository _userRepository;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        private int _step;

        /// <summary>
        /// Lets a caller await the whole first-time setup sequence as a single task that completes
        /// with a bool.
        /// </summary>
        private TaskCompletionSource<bool> _taskCompletionSource;

        /// <summary>
        /// The steps come from the steps provider, in display order, when the set-up starts (they
        /// depend on the signed-in user); _step starts at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FirstTimeSetUpOrchestrator(
            IConfigService configService,
            IMvxNavigationService navigationService,
            IUserRepository userRepository,
            IFullScreenActionsService fullScreenActionsService,
            IFirstTimeSetUpStepsProvider firstTimeSetUpStepsProvider)
        {
            _configService = configService;
            _navigationService = navigationService;
            _userRepository = userRepository;
            _fullScreenActionsService = fullScreenActionsService;
            _firstTimeSetUpStepsProvider = firstTimeSetUpStepsProvider;
        }

        /// <summary>
        /// Shown at the first log-in only: the set-up, once ended, is remembered in the settings.
        /// </summary>
        private bool ShouldShowFirstTimeSetUp { [MethodImpl(MethodImplOptions.NoInlining)] get => _configService.FirstTimeSetUpEnabled && Storage.Settings.IsFirstTimeLogIn && _steps.Count > 0; }

        private bool InProgress { [MethodImpl(MethodImplOptions.NoInlining)] get => _taskCompletionSource?.Task.IsCompleted == false; }

        /// <summary>
        /// Shows the first step and completes when the last step has moved on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Start()
        {
            _steps = _firstTimeSetUpStepsProvider.GetSteps();
            if (!ShouldShowFirstTimeSetUp)
            {
                return;
            }

            if (!InProgress)
            {
                _step = 0;
                _taskCompletionSource = new TaskCompletionSource<bool>();
                await _fullScreenActionsService.Hide();
                await _navigationService.Navigate(_steps[_step], new TaskCompletionSource<bool>());
            }

            await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Shows the next step, or finishes the set-up after the last one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Next()
        {
            if (!InProgress)
            {
                return;
            }

            _step++;
            if (_step < _steps.Count)
            {
                await _navigationService.Navigate(_steps[_step], new TaskCompletionSource<bool>());
                return;
            }

            Storage.Settings.IsFirstTimeLogIn = false;
            _taskCompletionSource.TrySetResult(true);
        }
    }
}
