/*
 * Declares an action on a fullscreen chart view model that takes a TransactionGeneralType, built
 * on the guarded data-context base and exposed as IOpenMiniTradeTicketAction; its constructor sets
 * no state.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.Charts
{
    public partial class OpenMiniTradeTicketAction : GuardedDataContextAction<IFullscreenChartViewModel, TransactionGeneralType>,
        IOpenMiniTradeTicketAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenMiniTradeTicketAction()
        {
        }
    }
}
