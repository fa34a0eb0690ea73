/*
 * Fills the account options screen with at most one live and one demo entry, built from the
 * brand's open-account links. Execute and attachment to an action source run the same steps: clear
 * the options list, try the live entry, then try the demo entry. Each entry is handed to the web
 * browser handler service together with the options list and a navigation command from the
 * matching builder. The set of demo account types is read once at construction and decides whether
 * the demo entry is offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ApplyForAccount
{
    public partial class PrepareAccountOptionsAction : GuardedDataContextAction<IAccountOptionsViewModel>, IPrepareAccountOptionsAction
    {
        /// <summary>
        /// Upper bound on how many FxDemo, CfdDemo or SpreadDemo links may exist before the generic
        /// demo entry is withheld.
        /// </summary>
        private const int OneElementCount = 1;

        private readonly IBrandInfoProvider _brandInfoProvider;
        private readonly IApplyForAccountWebBrowserHandlerService _applyForAccountWebBrowserHandlerService;
        private readonly INavigateToDemoAccountTypesViewModelCommandBuilder _navigateToDemoAccountTypesViewModelCommandBuilder;
        private readonly INavigateToLiveAccountTypesViewModelCommandBuilder _navigateToLiveAccountTypesViewModelCommandBuilder;
        /// <summary>
        /// Built once in the constructor, so later changes to the brand's links do not alter it for
        /// this instance.
        /// </summary>
        private readonly IEnumerable<OpenAccountLinkType> _demoAccountsType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareAccountOptionsAction(IBrandInfoProvider brandInfoProvider,
            IApplyForAccountWebBrowserHandlerService applyForAccountWebBrowserHandlerService,
            INavigateToLiveAccountTypesViewModelCommandBuilder navigateToLiveAccountTypesViewModelCommandBuilder,
            INavigateToDemoAccountTypesViewModelCommandBuilder navigateToDemoAccountTypesViewModelCommandBuilder)
        {
            _brandInfoProvider = brandInfoProvider;
            _applyForAccountWebBrowserHandlerService = applyForAccountWebBrowserHandlerService;
            _navigateToDemoAccountTypesViewModelCommandBuilder = navigateToDemoAccountTypesViewModelCommandBuilder;
            _navigateToLiveAccountTypesViewModelCommandBuilder = navigateToLiveAccountTypesViewModelCommandBuilder;

            // Must run after _brandInfoProvider is assigned, since PrepareDemoAccountsType reads
            // it.
            _demoAccountsType = PrepareDemoAccountsType();
        }

        /// <summary>
        /// Builds the options as when the action is attached to its source.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            // The source passed is InvokedFromCode; a completed task is returned because all the
            // work here is synchronous.
            OnActionSourceAttached(ActionSource.InvokedFromCode);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The demo account types the brand has a link for.
        /// </summary>
        private IEnumerable<OpenAccountLinkType> PrepareDemoAccountsType() =>
            _brandInfoProvider.GetOpenAccountLinks().Keys
                .Where(x => x is OpenAccountLinkType.FxDemo or OpenAccountLinkType.CfdDemo or OpenAccountLinkType.SpreadDemo).ToList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Clearing first means repeated runs rebuild the list rather than append to it.
            DataContext.AccountOptions.Clear();

            var openAccountLinks = _brandInfoProvider.GetOpenAccountLinks();

            AddLiveAccountItem(openAccountLinks);
            AddDemoAccountItem(openAccountLinks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            //No impl.
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLiveAccountItem(IReadOnlyDictionary<OpenAccountLinkType, IWebLink> openAccountLinks)
        {
            if (openAccountLinks.TryGetValue(OpenAccountLinkType.Standard, out var liveLink))
            {
                var options = DataContext.AccountOptions;
                // Guards against a second Live entry; All on an empty list is true, so this check
                // passes right after clearing.
                if (options.All(x => x.AccountTypeId != RegulatorAccountType.Live))
                {
                    var command = _navigateToLiveAccountTypesViewModelCommandBuilder.BuildCommand();
                    var parameter = new AddAccountOptionsParam(RegulatorAccountType.Live, liveLink.Title, options, command);
                    _applyForAccountWebBrowserHandlerService.AddAccountOptions(parameter);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDemoAccountItem(IReadOnlyDictionary<OpenAccountLinkType, IWebLink> openAccountLinks)
        {
            // The Demo entry needs at most one specific demo link type and a Demo link. FxDemo
            // alone gives a count of 1 and passes. FxDemo plus CfdDemo gives 2, so the Demo entry
            // is skipped.
            if (_demoAccountsType.Count() <= OneElementCount &&
                openAccountLinks.TryGetValue(OpenAccountLinkType.Demo, out var demoLink))
            {
                var options = DataContext.AccountOptions;
                if (options.All(x => x.AccountTypeId != RegulatorAccountType.Demo))
                {
                    var command = _navigateToDemoAccountTypesViewModelCommandBuilder.BuildCommand();
                    var parameter = new AddAccountOptionsParam(RegulatorAccountType.Demo, demoLink.Title, options, command);
                    _applyForAccountWebBrowserHandlerService.AddAccountOptions(parameter);
                }
            }
        }
    }
}
