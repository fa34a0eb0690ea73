/*
 * Declares the contract of an FX conversion rate holder: StartRefreshTimer and CancelRefreshTimer
 * control a refresh timer, RefreshRates reloads the rates as a task that takes a cancellation
 * token, and Rates exposes the list it holds.
 */
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using NLog;
using SOLRIRO.Shared.Abstractions.Timers;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface IFxCurrencyRatesRefresher
    {
        void CancelRefreshTimer();
        void StartRefreshTimer();
        System.Threading.Tasks.Task RefreshRates(CancellationToken cancellationToken);
        IList<IFxConversionRate> Rates { get; }
    }
}
