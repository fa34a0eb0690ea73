/*
 * Binds an async guarded command builder to a fullscreen chart view model; this declaration adds
 * only an empty parameterless constructor.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Charts
{
    public partial class CloseMiniTradeTicketCommandBuilder : AsyncGuardedDataContextCommandBuilder<IFullscreenChartViewModel>, ICloseMiniTradeTicketCommandBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseMiniTradeTicketCommandBuilder()
        {
        }
    }
}
