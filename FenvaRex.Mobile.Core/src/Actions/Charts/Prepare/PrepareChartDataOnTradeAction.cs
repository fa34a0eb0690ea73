/*
 * Builds chart data for a trade view model. Execute fetches the chart data of the trade's market
 * from the chart transactions service and adds the position currently selected among the trade's
 * associated positions. The result is returned to the caller rather than set on a chart, so a
 * container such as the trade ticket action decides where it is shown. A private helper sets a
 * chart position's lurking state and user markets and, for NFA users, its net-position flag and
 * the close-order flags derived from the selected position's pending orders.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Helpers.Guardians;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnTradeAction
        : PrepareChartDataOnViewModelActionBase<ITradeViewModel>,
            IPrepareChartDataOnTradeAction
    {
        private readonly IChartTransactionsService _chartTransactionsService;
        private readonly IUser _user;
        private readonly IOpenPositionsPool _openPositionsPool;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnTradeAction(
            IMapper mapper,
            IFormattedDecimalFactory formattedDecimalFactory,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository,
            IOpenPositionsPool openPositionsPool)
            : base(mapper, formattedDecimalFactory)
        {
            _chartTransactionsService = chartTransactionsService;
            _openPositionsPool = openPositionsPool;
            // The user is read once when the action is built, so this instance does not see later
            // changes to the current user.
            _user = userRepository.TryGetUser();
        }

        /// <summary>
        /// The chart data of the trade's market, with the position the trade is on drawn too.
        /// </summary>
        protected override async Task<IChartData> Execute(CancellationToken cancellationToken = default) =>
            (await _chartTransactionsService.GetChartData(DataContext.MarketPO.Market))
            .WithPositions(new[] { DataContext.AssociatedPositionsPO?.SelectedPosition?.Position });

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryShowCloseEnabledForPosition(IChartPosition chartPosition)
        {
            if (chartPosition == null)
            {
                return;
            }

            Guard<InvalidOperationException>.ThrowException(this).If(() => _user.Username == null);

            chartPosition.SetIsApplicationLurking(DataContext.IsApplicationLurking);
            chartPosition.SetCurrentUserMarkets(DataContext.CurrentUserMarkets);

            // For users who are not NFA users, only the lurking state and the user markets are
            // applied.
            if (!DataContext.IsNfaUser)
            {
                return;
            }

            // Compares the current and previous lurking state; a change forces the flags to be
            // rebuilt below, even when the defaults were already made.
            var isApplicationLurkingChanged = DataContext.IsApplicationLurking != DataContext.WasApplicationLurking;
            chartPosition.SetIsNetPosition(true);

            // Example: the defaults are made and lurking is true both now and before, so the
            // existing flags are replaced by copies of themselves and no account lookup runs.
            if (DataContext.AreDefaultOrderFlagsMade && isApplicationLurkingChanged == false)
            {
                chartPosition.SetCloseLowerOrderFlags(chartPosition.CloseLowerOrderFlags.Copy());
                chartPosition.SetCloseUpperOrderFlags(chartPosition.CloseUpperOrderFlags.Copy());
                return;
            }

            // Uses the first account of the current account's type while the trade's market holds
            // net positions in the positions pool; a null list counts as none.
            string accountNumber = _user
                .TradingAccountsForCurrentlySelectedClientAccount
                .FirstOrDefault(a => a.TradingAccountType == _user.CurrentTradingAccount?.TradingAccountType && (_openPositionsPool.GetPositionsForMarket(DataContext.MarketPO.Market.Id.ToString())?.Any()??false))?.TradingAccountCode;

            // If there is no matching account, or the market has no positions in the pool, the
            // close-order flags are left untouched.
            if (string.IsNullOrEmpty(accountNumber))
            {
                chartPosition.SetIsApplicationLurking(DataContext.IsApplicationLurking);
                chartPosition.SetCurrentUserMarkets(DataContext.CurrentUserMarkets);
            }
            else
            {
                // Both calls read the selected position and build a fresh list of its pending
                // orders each time, so the selected position must not be null here.
                chartPosition.SetCloseLowerOrderFlags(
                    GetCloseLowerOrderFlags(
                        accountNumber,
                        DataContext.AssociatedPositionsPO.SelectedPosition.Position,
                        DataContext.AssociatedPositionsPO.SelectedPosition.Position.PendingOrders().ToList()));
                chartPosition.SetCloseUpperOrderFlags(
                    GetCloseUpperOrderFlags(
                        accountNumber,
                        DataContext.AssociatedPositionsPO.SelectedPosition.Position,
                        DataContext.AssociatedPositionsPO.SelectedPosition.Position.PendingOrders().ToList()));
            }
        }
    }
}
