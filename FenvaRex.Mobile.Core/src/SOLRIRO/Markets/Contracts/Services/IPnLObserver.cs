using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.Markets.Contracts.Services
{
    /// <summary>
    /// The profit and loss of a group of positions, plus a fixed amount, as their streamed
    /// changes move it.
    /// </summary>
    public interface IPnLObserver
    {
        IObservable<Money> GetPnLObservable(IEnumerable<IPosition> positions, decimal additionalAmount);
    }
}
