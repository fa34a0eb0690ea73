/*
 * Handles a tap on a row in the positions list. A row that nets more than one position goes to the
 * net-selected action. A netted row with one position, or a bare position, is handed to a command
 * built by the position-selected builder, and any other object does nothing. The four attach hooks
 * copy the screen, action source, invocation origin and busy-handler type into the execution
 * contexts of the two collaborators. A forward is skipped silently when the collaborator is not an
 * IExecutionContextHolder or has no execution context.
 */
using System;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// The data context is the positions screen, and the command parameter is any list row object,
    /// so the switch in ExecuteCommandAction picks the path by the row's runtime type.
    /// </summary>
    public class PositionListItemSelectedCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPositionsViewModel, IPOBase>, IPositionListItemSelectedCommandBuilder
    {
        /// <summary>
        /// A new command is built from this on every single-position tap. For a netted row with no
        /// positions, FirstOrDefault hands that command null.
        /// </summary>
        private readonly IPositionSelectedCommandBuilder _positionSelectedCommandBuilder;
        /// <summary>
        /// Reached only through the first switch arm, whose Count &gt; 1 guard must stay ahead of
        /// the plain aggregate arm, or netted rows would never get here.
        /// </summary>
        private readonly IPositionNetSelectedAction _positionNetSelectedAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionListItemSelectedCommandBuilder(
            IPositionSelectedCommandBuilder positionSelectedCommandBuilder,
            IPositionNetSelectedAction positionNetSelectedAction)
        {
            _positionSelectedCommandBuilder = positionSelectedCommandBuilder;
            _positionNetSelectedAction = positionNetSelectedAction;
        }

        /// <summary>
        /// Only the screen is shared with both collaborators; the hooks below feed the
        /// position-selected builder alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPositionsViewModel dataContext)
        {
            (_positionSelectedCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
            (_positionNetSelectedAction as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
        }

        /// <summary>
        /// The net-selected action never receives the action source, so only the single-position
        /// path carries it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            (_positionSelectedCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.ActionSource, actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            (_positionSelectedCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.InvocationOrigin, invocationOrigin);
        }

        /// <summary>
        /// The type of the busy handler is stored, not an instance, and only for the
        /// position-selected builder's context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            (_positionSelectedCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.BusyHandlerType, busyHandlerType);
        }

        /// <summary>
        /// A netted row of several positions opens or closes in the list; a single position opens
        /// its details.
        /// </summary>
        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) => parameter switch
        {
            IPositionsAggregatePO aggregate when aggregate.Positions.Count > 1 => _positionNetSelectedAction.ExecuteGuarded(aggregate, cancellationToken),
            IPositionsAggregatePO aggregate => _positionSelectedCommandBuilder.BuildCommand().ExecuteAsync(aggregate.Positions.FirstOrDefault()),
            IPositionPO position => _positionSelectedCommandBuilder.BuildCommand().ExecuteAsync(position),
            _ => Task.CompletedTask
        };
    }
}
