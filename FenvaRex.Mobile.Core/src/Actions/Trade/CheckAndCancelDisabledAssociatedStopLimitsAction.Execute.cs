/*
 * Holds the parameterless entry point and the store of associated stop and limit positions.
 * ExecuteAsync runs the guarded path with an empty order list, and Execute hands each parameter to
 * ExecuteAction. Positions are kept in one static list that all instances share, and every read or
 * add locks that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.DataRepository.AssociatedPosition;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class CheckAndCancelDisabledAssociatedStopLimitsAction
    {
        private static readonly List<IPosition> AssociatedStopLimits = new List<IPosition>();

        /// <summary>
        /// A new value for each instance, fixed for that instance's lifetime.
        /// </summary>
        private Guid UpdateToken { get; } = Guid.NewGuid();

        /// <summary>
        /// With no orders handed over, the check finds no market and cancels nothing.
        /// </summary>
        public Task ExecuteAsync(CancellationToken cancellationToken = default) =>
            ExecuteGuarded(new CancelAssociatedStopLimitsParameter(Enumerable.Empty<IOrder>()), cancellationToken);

        protected override Task Execute(CancelAssociatedStopLimitsParameter parameter, CancellationToken cancellationToken = default) =>
            ExecuteAction(parameter);

        private IPositionsPageable<IPosition> GetAssociatedStopLimit()
        {
            // Copies the list under the lock, so the pageable never sees an add that is still in
            // progress.
            lock (AssociatedStopLimits)
                return new PositionsPageable<IPosition>(AssociatedStopLimits.ToList());
        }

        private void UpdateStopLimitTransaction(IPosition position)
        {
            lock (AssociatedStopLimits)
                AssociatedStopLimits.Add(position);
        }
    }
}
