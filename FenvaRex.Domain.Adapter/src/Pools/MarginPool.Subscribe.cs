using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using Task = System.Threading.Tasks.Task;
using FenvaRex.Domain.Adapter.Pools.Transactions;

namespace FenvaRex.Domain.Adapter.Pools
{
    /// <summary>
    /// Margin change handling of another version (a repository margin event and settable
    /// balance/indicators); the margin now follows its own subscription. Kept out of the build.
    /// </summary>
    public partial class MarginPool
    {
        private void Subscribe()
        {
            // Removing before adding keeps repeated Subscribe calls from attaching the handler
            // twice, which would apply each change twice.
            _marginRepository.MarginOnValueChanged -= MarginOnValueChanged;
            _marginRepository.MarginOnValueChanged += MarginOnValueChanged;
        }

        /// <summary>
        /// Assumes _margin has already been created; a notification arriving earlier would throw.
        /// </summary>
        private void MarginOnValueChanged(object sender, ClientAccountMarginChange e)
        {
            // Cash balance and indicators are replaced as a pair from the same notification, so
            // they always reflect one change.
            _margin.Balance = e.CashBalance;
            _margin.MarginIndicators = e.MarginIndicators;
        }
    }
}
