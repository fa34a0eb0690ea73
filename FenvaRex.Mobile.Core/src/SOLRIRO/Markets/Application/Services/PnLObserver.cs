/*
 * Streams the summed profit and loss of positions, with additionalAmount added to every sum,
 * through PositionsChangeObserverBase.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.Markets.Contracts.Services;

namespace SOLRIRO.Markets.Application.Services
{
    public class PnLObserver : PositionsChangeObserverBase, IPnLObserver
    {
        public IObservable<Money> GetPnLObservable(IEnumerable<IPosition> positions, decimal additionalAmount)
        {
            // Takes each change's ProfitAndLoss as the amount to sum.
            return Observe(positions, change => change.ProfitAndLoss, additionalAmount);
        }
    }
}
