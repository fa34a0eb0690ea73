/*
 * Holds the action that prepares the widget URL and a task factory. Both are injected and stored
 * unchanged in readonly fields, and the constructor does no other work.
 */
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    public partial class TradingCentralWidgetPOFactory : ITradingCentralWidgetPOFactory
    {
        private readonly IPrepareTradingCentralWidgetUrlAction _prepareTradingCentralWidgetUrlAction;
        /// <summary>
        /// By the alias above, this is the concrete TaskFactory class the alias names, not
        /// System.Threading.Tasks.TaskFactory or an interface.
        /// </summary>
        private readonly TaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingCentralWidgetPOFactory(
            IPrepareTradingCentralWidgetUrlAction prepareTradingCentralWidgetUrlAction,
            TaskFactory taskFactory)
        {
            _prepareTradingCentralWidgetUrlAction = prepareTradingCentralWidgetUrlAction;
            _taskFactory = taskFactory;
        }
    }
}
