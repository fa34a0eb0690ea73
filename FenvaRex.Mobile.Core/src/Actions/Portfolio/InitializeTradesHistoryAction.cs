/*
 * Fills the positions screen's closed list from the trades history pool. Execute awaits the pool's
 * history and maps each trade to a closed-position presentation object. It then replaces the whole
 * ClosedItems collection with the result, so an earlier load is discarded rather than merged. The
 * base flags are set to notify about long operations, not to run on a background thread and not to
 * allow concurrent executions.
 */
#region using

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using MapsterMapper;
using Polly;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
    public class InitializeTradesHistoryAction : GuardedDataContextAction<IPositionsViewModel>,
        IInitializeTradesHistoryAction
    {
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeTradesHistoryAction(
            ITradesHistoryPool tradesHistoryPool,
            IMapper mapper,
            IUserRepository userRepository)
        {
            _tradesHistoryPool = tradesHistoryPool ?? throw new ArgumentNullException(nameof(tradesHistoryPool));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        protected override bool AllowConcurrentExecutions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Shows the pool's closed trades as the view model's closed items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // Only the cancellation token is passed, by its parameter name ct; any other
            // parameters of GetTradeHistory keep their defaults.
            var tradeHistory = await _tradesHistoryPool.GetTradeHistory(ct: cancellationToken);
            // ToList runs every mapping before ReplaceWith is called, so a mapping failure leaves
            // the old items in place, and an empty history gives an empty replacement list. Each
            // item is cast to IPOBase so the list is typed by the shared presentation base.
            DataContext.ClosedItems.ReplaceWith(tradeHistory
                .Select(trade => (IPOBase)_mapper.Map<ITradeHistory, IClosedPositionPO>(trade))
                .ToList());
        }
    }
}
