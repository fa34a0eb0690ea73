using System;
using System.Runtime.CompilerServices;

using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.UiBusyInfrastructure;
using FenvaRex.Mobile.Core.UiBusyInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.DispatcherProvider;
using FenvaRex.Mobile.Shared.Abstractions.Exceptions;
using FenvaRex.Mobile.Shared.Abstractions.Logger;

using MapsterMapper;

using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
	/// <summary>
	/// Fills the positions view model with open positions. It maps pool entries, computes PnL
	/// through the calculator, and wires select, market menu and quick-close commands, with a
	/// separate quick-close builder for crypto positions.
	/// </summary>
	public class InitializeOpenPositionsAction : GuardedDataContextAction<IPositionsViewModel>, IInitializeOpenPositionsAction
	{
		private readonly IOpenPositionsPool _openPositionsPool;
		private readonly IMapper _mapper;
		private readonly IPositionPnLCalculator _positionPnLCalculator;
		private readonly IPositionSelectedCommandBuilder _positionSelectedCommandBuilder;
		private readonly IOpenMarketMenuCommandBuilder _openMarketMenuCommandBuilder;
		private readonly IQuickClosePositionCommandBuilder _quickClosePositionCommandBuilder;
		private readonly IQuickCloseCryptoPositionCommandBuilder _quickCloseCryptoPositionCommandBuilder;
		/// <summary>
		/// The active orders factory is kept so that orders tied to a position can be built next to
		/// it.
		/// </summary>
		private readonly IActiveOrdersFactory _activeOrdersFactory;
		private readonly IUserRepository _userRepository;

		/// <summary>
		/// The close-position navigation builder is taken in but not stored in a field.
		/// </summary>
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
		                                     IUserRepository userRepository)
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
		}

		/// <summary>
		/// Returns false so that setup does not raise the long-operation notice.
		/// </summary>
		protected override bool ShouldNotifyAboutLongOperation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		/// <summary>
		/// Runs on a background thread because the PnL calculation and mapping are done per
		/// position. Updates to the UI must be marshalled back to the dispatcher.
		/// </summary>
		protected override bool ShouldRunOnBackgroundThread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}

		/// <summary>
		/// Returns false so that overlapping runs cannot build the positions list twice into the
		/// same view model.
		/// </summary>
		protected override bool AllowConcurrentExecutions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		/// <summary>
		/// Empty hook: nothing depends on the busy handler type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnBusyHandlerAttached(Type busyHandlerType)
		{
		}
	}
}
