/*
 * Before the chosen preparation command runs, this builder's DataContext is attached to the
 * execution context of each of the three preparation builders, so they share the same settings
 * view model.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    /// <summary>
    /// Runs the preparation picked for the account, on the same settings screen.
    /// </summary>
    public partial class InitializeSettingsViewModelCommandBuilder
    {
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            foreach (var builder in new object[] { _prepareSettingsCommandBuilder, _prepareSettingsMetaTraderCommandBuilder, _prepareSettingsCashEquityCommandBuilder })
            {
                // The `as` cast gives null for a builder that is null or holds no execution
                // context, and that builder is then skipped.
                var context = (builder as IExecutionContextHolder)?.ExecutionContext;
                // A context that is this builder's own already has the DataContext, so it is left
                // alone.
                if (context != null && context != ExecutionContext)
                    context.Attach(ExecutionContextInfrastructure.ExecutionContextKeys.DataContext, DataContext);
            }

            // With no prepared command this returns a completed task, and nothing runs.
            return _prepareCommand?.ExecuteAsync() ?? Task.CompletedTask;
        }
    }
}
