/*
 * A guarded action, run with a RegulatoryMessageTrigger, that hands the work to the
 * regulatory-messages service. The code never reads the trigger value itself, so every trigger
 * leads to the same two service calls.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public class HandleRegulatoryMessagesAction : GuardedAction<RegulatoryMessageTrigger>, IHandleRegulatoryMessagesAction
    {
        private readonly IRegulatoryMessagesService _regulatoryMessagesService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandleRegulatoryMessagesAction(IRegulatoryMessagesService regulatoryMessagesService) => _regulatoryMessagesService = regulatoryMessagesService;

        /// <summary>
        /// Shows the personal-details notice, then the anti-money-laundering messages, each only
        /// when it is due.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(RegulatoryMessageTrigger parameter, CancellationToken cancellationToken = default)
        {
            await _regulatoryMessagesService.ShowPIIMessageIfNeeded();
            // This call starts only after the first one has completed, so the two kinds of message
            // are shown one after the other and never together. If the first call throws, this one
            // does not run.
            await _regulatoryMessagesService.ShowAmlMessagesIfNeeded();
        }
    }
}
