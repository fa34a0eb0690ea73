using System;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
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
    /// Passes its data context, action source, invocation origin and busy handler on to the
    /// position-selected builder, so that builder runs with the same settings.
    /// </summary>
    public class PositionListItemSelectedCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPositionsViewModel, IPOBase>, IPositionListItemSelectedCommandBuilder
    {
        private readonly IPositionSelectedCommandBuilder _positionSelectedCommandBuilder;
        private readonly IPositionNetSelectedAction _positionNetSelectedAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionListItemSelectedCommandBuilder(
            IPositionSelectedCommandBuilder positionSelectedCommandBuilder,
            IPositionNetSelectedAction positionNetSelectedAction)
        {
            _positionSelectedCommandBuilder = positionSelectedCommandBuilder;
            _positionNetSelectedAction = positionNetSelectedAction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPositionsViewModel dataContext)
        {
            // Forwarded on attach, so the inner builder has the context before this command runs.
            _positionSelectedCommandBuilder.WithDataContext(dataContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Forwarded so the inner builder reports the same action source.
            _positionSelectedCommandBuilder.WithActionSource(actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // Forwarded so the inner builder records the same invocation origin.
            _positionSelectedCommandBuilder.WithInvocationOrigin(invocationOrigin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            // The same busy handler type is applied to the inner builder.
            _positionSelectedCommandBuilder.WithBusyHandler(busyHandlerType);
        }
    }
}
