/*
 * Base for V2 chart-preparing actions that return chart data for a V2 trade ticket. Subclasses
 * build that data from a quantity through CreateChartData and can reach the injected
 * formatted-decimal factory through the protected property.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public abstract class PrepareChartDataV2ActionBase
        : GuardedDataContextResultAction<ITradeTicketV2ViewModel, IChartData>
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        /// <summary>
        /// Each subclass decides how a quantity turns into chart data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract ChartData CreateChartData(decimal quantity);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PrepareChartDataV2ActionBase(IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        /// <summary>
        /// Gives subclasses read-only access; the field is set only in the constructor.
        /// </summary>
        protected IFormattedDecimalFactory FormattedDecimalFactory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _formattedDecimalFactory;
        }
    }
}
