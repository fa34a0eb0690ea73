/*
 * Toggles the positions view model between netted rows and single position rows, using the
 * aggregate list passed in. Turning netted on hands the list to the replace action, which needs
 * the same view model. For that reason, attaching a data context here also attaches it to that
 * action's execution context. Turning netted off flattens every aggregate's positions directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
	public class SwitchNettedViewAction : GuardedDataContextAction<IPositionsViewModel, IList<IPositionsAggregatePO>>,
	                                      ISwitchNettedViewAction
	{
		/// <summary>
		/// Lays out the netted view; it gets its data context only through OnDataContextAttached
		/// below.
		/// </summary>
		private readonly IReplacePositionsWithNewSourceAction _replacePositionsWithNewSourceAction;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SwitchNettedViewAction(IReplacePositionsWithNewSourceAction replacePositionsWithNewSourceAction)
		{
			_replacePositionsWithNewSourceAction = replacePositionsWithNewSourceAction;
		}

		protected override bool AllowConcurrentExecutions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnActionSourceAttached(ActionSource actionSource)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
		{
		}

		/// <summary>
		/// Nothing is attached when the replace action is not an IExecutionContextHolder or has no
		/// execution context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDataContextAttached(IPositionsViewModel dataContext)
		{
			(_replacePositionsWithNewSourceAction as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
		}

		/// <summary>
		/// Switches between the netted rows (one per market) and the single positions' rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Task Execute(IList<IPositionsAggregatePO> parameter, CancellationToken cancellationToken = default)
		{
			// The flag flips first, so the branch below reads the new mode: false becomes true,
			// and the aggregates are shown netted.
			DataContext.ItemsInNet = !DataContext.ItemsInNet;
			if (DataContext.ItemsInNet)
				return _replacePositionsWithNewSourceAction.ExecuteGuarded(parameter, cancellationToken);
			// Going back to single rows shows every position of every aggregate, expanded or not:
			// A with two positions and B with one give three rows.
			DataContext.OpenItems.ReplaceWith(parameter.SelectMany(aggregate => aggregate.Positions).ToList<IPOBase>());
			return Task.CompletedTask;
		}
	}
}
