using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    /// <summary>
    /// Action that runs for a RegulatoryMessageTrigger and delegates to the regulatory messages
    /// service.
    /// </summary>
    public class HandleRegulatoryMessagesAction : GuardedAction<RegulatoryMessageTrigger>, IHandleRegulatoryMessagesAction
    {
        private readonly IRegulatoryMessagesService _regulatoryMessagesService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandleRegulatoryMessagesAction(IRegulatoryMessagesService regulatoryMessagesService) => _regulatoryMessagesService = regulatoryMessagesService;
    }
}
