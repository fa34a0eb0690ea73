using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.Markets.Contracts.Services
{
    /// <summary>
    /// The margin of a group of positions, as their streamed changes move it.
    /// </summary>
    public interface IMarginObserver
    {
        IObservable<Money> GetMarginObservable(IEnumerable<IPosition> positions);
    }
}
