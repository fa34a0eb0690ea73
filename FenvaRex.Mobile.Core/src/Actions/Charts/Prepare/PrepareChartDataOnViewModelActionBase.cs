/*
 * Base for actions that return chart data for a transaction view model rather than set it on a
 * chart; subclasses implement Execute and use the shared helpers. It keeps the mapper and the
 * formatted-decimal factory, exposing the factory to subclasses, and offers static helpers that
 * turn a position and its pending orders into close-order flags.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;
using NLog;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public abstract class PrepareChartDataOnViewModelActionBase<T>
        : GuardedDataContextResultAction<T, IChartData> where T : ITransactionViewModelBase
    {
        private readonly IMapper _mapper;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PrepareChartDataOnViewModelActionBase(IMapper mapper, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _mapper = mapper;
           
        }

        /// <summary>
        /// Exposes the injected factory to subclasses; the mapper stays private to this class.
        /// </summary>
        protected IFormattedDecimalFactory FormattedDecimalFactory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _formattedDecimalFactory;
        }

        /// <summary>
        /// The close-order flags below and above a position on an account: its amount and its pending orders.
        /// </summary>
        protected static ChartOrderFlags GetCloseLowerOrderFlags(string accountNumber, IPosition position, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(position.Quantity.Value, pendingOrders);

        /// <summary>
        /// Builds flags the same way as the lower helper, from the position's Quantity.Value and
        /// the given pending orders, so both sides get equal flags for equal inputs.
        /// </summary>
        protected static ChartOrderFlags GetCloseUpperOrderFlags(string accountNumber, IPosition position, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(position.Quantity.Value, pendingOrders);
    }
}
