/*
 * Runs one first-time set-up step as a guarded async command: the subclass's Execute does the
 * step's own work, then the injected orchestrator is told to move on with Next.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Abstractions
{
    public abstract class SetUpCommandBuilderBase : AsyncGuardedCommandBuilder, IInjector<IFirstTimeSetUpOrchestrator>
    {
        /// <summary>
        /// Set only by Inject, so Inject has to run before the command executes, since
        /// ExecuteCommandAction calls Next on this field.
        /// </summary>
        private IFirstTimeSetUpOrchestrator _firstTimeSetUpOrchestrator;

        protected abstract Task Execute();

        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Runs the step's own work, then moves the first-time set-up on to its next step.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            await Execute();
            // Awaited after Execute, so the set-up advances only once the step's work has
            // finished; if Execute throws, Next is not reached.
            await _firstTimeSetUpOrchestrator.Next();
        }


        public void Inject(IFirstTimeSetUpOrchestrator service)
        {
            _firstTimeSetUpOrchestrator = service;
        }
    }
}
