/*
 * Streams the summed margin of a set of positions through the shared summing in
 * PositionsChangeObserverBase.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.Markets.Contracts.Services;

namespace SOLRIRO.Markets.Application.Services
{
    public class MarginObserver : PositionsChangeObserverBase, IMarginObserver
    {
        public IObservable<Money> GetMarginObservable(IEnumerable<IPosition> positions)
        {
            // Passes zero as the extra amount, so only the positions' margins are summed.
            return Observe(positions, change => change.Margin, decimal.Zero);
        }
    }
}
