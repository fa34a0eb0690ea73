/*
 * Builds the positions view model's open items from the open positions pool. Positions are grouped
 * by market into netted aggregate rows, and their single-position rows are shown instead when the
 * netted view is off. Execute first unsubscribes the previous run's rows, then builds the
 * aggregates and wires commands onto them and onto every position row. It then picks the list to
 * show from ItemsInNet. It also sets a new active orders aggregate from the positions and an empty
 * order list. All close commands go through one navigation command built in the constructor.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

using MapsterMapper;

using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
	public class InitializeOpenPositionsAction : GuardedDataContextAction<IPositionsViewModel>, IInitializeOpenPositionsAction
	{
		private readonly IOpenPositionsPool _openPositionsPool;
		private readonly IMapper _mapper;
		private readonly IPositionPnLCalculator _positionPnLCalculator;
		private readonly IPositionSelectedCommandBuilder _positionSelectedCommandBuilder;
		private readonly IOpenMarketMenuCommandBuilder _openMarketMenuCommandBuilder;
		private readonly IQuickClosePositionCommandBuilder _quickClosePositionCommandBuilder;
		private readonly IQuickCloseCryptoPositionCommandBuilder _quickCloseCryptoPositionCommandBuilder;
		private readonly IActiveOrdersFactory _activeOrdersFactory;
		private readonly IUserRepository _userRepository;
		private readonly IPositionsAggregateFactory _positionsAggregateFactory;
		private readonly ITimeSpanProvider _timeSpanProvider;
		/// <summary>
		/// Built once here from its builder and shared by every close command of every run; the
		/// aggregate and row close commands differ only in what they pass to it.
		/// </summary>
		private readonly IMvxAsyncCommand<IPositionBase> _navigateToClosePositionViewModelCommand;
		private readonly IPositionsAggregateEditCommandBuilder _positionsAggregateEditCommandBuilder;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializeOpenPositionsAction(IOpenPositionsPool openPositionsPool,
		                                     IMapper mapper,
		                                     IPositionPnLCalculator positionPnLCalculator,
		                                     INavigateToClosePositionViewModelCommandBuilder navigateToClosePositionViewModelCommandBuilder,
		                                     IPositionSelectedCommandBuilder positionSelectedCommandBuilder,
		                                     IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
		                                     IQuickClosePositionCommandBuilder quickClosePositionCommandBuilder,
		                                     IQuickCloseCryptoPositionCommandBuilder quickCloseCryptoPositionCommandBuilder,
		                                     IActiveOrdersFactory activeOrdersFactory,
		                                     IUserRepository userRepository,
		                                     IPositionsAggregateFactory positionsAggregateFactory,
		                                     ITimeSpanProvider timeSpanProvider,
		                                     IPositionsAggregateEditCommandBuilder positionsAggregateEditCommandBuilder)
		{
			_openPositionsPool = openPositionsPool;
			_mapper = mapper;
			_positionPnLCalculator = positionPnLCalculator;
			_positionSelectedCommandBuilder = positionSelectedCommandBuilder;
			_openMarketMenuCommandBuilder = openMarketMenuCommandBuilder;
			_quickClosePositionCommandBuilder = quickClosePositionCommandBuilder;
			_quickCloseCryptoPositionCommandBuilder = quickCloseCryptoPositionCommandBuilder;
			_activeOrdersFactory = activeOrdersFactory;
			_userRepository = userRepository;
			_positionsAggregateFactory = positionsAggregateFactory;
			_timeSpanProvider = timeSpanProvider;
			_navigateToClosePositionViewModelCommand = navigateToClosePositionViewModelCommandBuilder.BuildCommand();
			_positionsAggregateEditCommandBuilder = positionsAggregateEditCommandBuilder;
		}

		protected override bool ShouldNotifyAboutLongOperation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		protected override bool ShouldRunOnBackgroundThread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}

		protected override bool AllowConcurrentExecutions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnBusyHandlerAttached(Type busyHandlerType)
		{
		}

		/// <summary>
		/// Shows the pool's open positions as the view model's open items, each with its market
		/// menu, details and quick-close commands (the crypto one for crypto markets); the rows are
		/// those of the netted rows (one per market), which the netted view shows instead, each with
		/// the same commands for the market's positions (its close opens the close page with them).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override async Task Execute(CancellationToken cancellationToken = default)
		{
			// Read once per run; every aggregate and row below comes from this result.
			var positions = await _openPositionsPool.GetOpenPositions();
			// One market menu command, shared by all aggregates and rows of this run.
			var openMarketMenuCommand = _openMarketMenuCommandBuilder.BuildCommand();
			// The rows made before stop following their positions (the netted rows subscribe their rows).
			foreach (var row in DataContext.OpenPositions?.SelectMany(aggregate => aggregate.Positions) ?? []) row.Unsubscribe();
			// Enumerable.GroupBy keeps the order in which markets first appear, so positions in
			// markets A, B, A give aggregate A with two positions, then B with one. The new list
			// is stored in OpenPositions before the rows are read back from it, so the rows below
			// belong to the new aggregates.
			DataContext.OpenPositions = positions.GroupBy(position => position.Market.Id)
				.Select(market => (IPositionsAggregatePO)new PositionsAggregatePO(_positionsAggregateFactory.Create(market.ToList()), _mapper, _timeSpanProvider)
				{
					// In this initializer, the close command casts its execution parameter to
					// IPositionsAggregatePO and sends that aggregate's PositionsAggregate to the
					// close page. The quick close always comes from the non-crypto builder, and
					// edit and quick close are built anew for each aggregate.
					OpenPositionMenuCommand = openMarketMenuCommand,
					NavigateToPositionCommand = _positionsAggregateEditCommandBuilder.BuildCommand(),
					CloseAggregatePositionsCommand = new MvxAsyncCommand<IPOBase>(row => _navigateToClosePositionViewModelCommand.ExecuteAsync(((IPositionsAggregatePO)row).PositionsAggregate)),
					QuickCloseAggregatePositionsCommand = _quickClosePositionCommandBuilder.BuildCommand(),
				})
				.ToList();
			// Rows are taken from the aggregates' own Positions, not from the pool's list, so the
			// flat and netted views share the same row objects; with A holding two positions and B
			// one, rows has three entries.
			var rows = DataContext.OpenPositions.SelectMany(aggregate => aggregate.Positions).Select(row =>
			{
				// Each aggregate row must be a PositionPO for the command setters below; any other
				// IPositionPO would throw InvalidCastException.
				var positionPO = (PositionPO)row;
				var position = positionPO.Position;
				positionPO.OpenMoreMenuCommand = openMarketMenuCommand;
				// Each row gets its own details command, while the market menu is shared.
				positionPO.EditPositionCommand = _positionSelectedCommandBuilder.BuildCommand();
				// The row's close opens the close-position page for the row's position.
				positionPO.OpenClosePositionCommand = new MvxAsyncCommand<IPOBase>(row => _navigateToClosePositionViewModelCommand.ExecuteAsync(((IPositionPO)row).Position));
				// Crypto markets get the crypto quick close and every other market gets the
				// standard one, built per row.
				positionPO.QuickClosePositionCommand = position.Market.IsCryptoMarket()
					? _quickCloseCryptoPositionCommandBuilder.BuildCommand()
					: _quickClosePositionCommandBuilder.BuildCommand();
				return (IPOBase)positionPO;
			}).ToList();
			// ItemsInNet picks the list: in the A/B example, true shows the two aggregate rows and
			// false shows the three position rows.
			DataContext.OpenItems.ReplaceWith(DataContext.ItemsInNet ? DataContext.OpenPositions.ToList<IPOBase>() : rows);
			// The shown positions get their margins from their aggregate's trade-margin changes.
			DataContext.ActiveOrdersAggregate = _activeOrdersFactory.Create(new List<IOrder>(), positions);
		}
	}
}
