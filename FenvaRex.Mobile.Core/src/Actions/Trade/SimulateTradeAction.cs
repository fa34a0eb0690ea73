/*
 * Holds the API simulation action and the knockout simulation action and passes any invocation
 * origin attached to it on to both, so all three carry the same origin.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class SimulateTradeAction : GuardedResultAction<ITradeSimulationParams, ITradeSimulation>, ISimulateTradeAction
    {
        private readonly ISimulateTradeFromApiAction _simulateTradeFromApiAction;
        private readonly ISimulateKnockoutTradeAction _simulateKnockoutTradeAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimulateTradeAction(
            ISimulateTradeFromApiAction simulateTradeFromApiAction,
            ISimulateKnockoutTradeAction simulateKnockoutTradeAction)
        {
            _simulateTradeFromApiAction = simulateTradeFromApiAction;
            _simulateKnockoutTradeAction = simulateKnockoutTradeAction;
        }

        #region Overrides of GuardedResultAction

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // The base class handles the origin first; the two inner actions then receive that
            // same value, so calls they make report the origin of this action.
            base.OnInvocationOriginAttached(invocationOrigin);

            _simulateTradeFromApiAction.AttachInvocationOrigin(invocationOrigin);
            _simulateKnockoutTradeAction.AttachInvocationOrigin(invocationOrigin);
        }
        
        #endregion
    }
}
