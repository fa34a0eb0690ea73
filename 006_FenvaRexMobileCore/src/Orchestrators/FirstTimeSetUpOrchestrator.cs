using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Domain.Constants;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.UseCases.Factories;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    /// <summary>
    /// Steps are held as a list of types, and _step is the index of the current entry in that list.
    /// </summary>
    public class FirstTimeSetUpOrchestrator : IFirstTimeSetUpOrchestrator
    {
        private readonly List<Type> _steps;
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
        /// The constructor body is empty, so _steps and the services stay null and _step stays at
        /// zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FirstTimeSetUpOrchestrator(
            IConfigService configService,
            IMvxNavigationService navigationService,
            IUserRepository userRepository,
            IFullScreenActionsService fullScreenActionsService)
        {}

        private bool ShouldShowFirstTimeSetUp { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private bool InProgress { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
