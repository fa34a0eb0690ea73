using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MvvmCross.ViewModels;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Prepares the ticket's transaction screens for the market it trades: a knockout market's ticket
    /// gets its knockout screen (levels, direction), whose picked level the trade screen trades at.
    /// </summary>
    public partial class TransactionViewModelPrepareCommandBuilder : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase, IMarket>, ITransactionViewModelPrepareCommandBuilder
    {
        private readonly MapsterMapper.IMapper _mapper;
        private readonly IMvxViewModelLoader _viewModelLoader;

        public TransactionViewModelPrepareCommandBuilder(
            MapsterMapper.IMapper mapper,
            MvvmCross.ViewModels.IMvxViewModelLoader viewModelLoader)
        {
            _mapper = mapper;
            _viewModelLoader = viewModelLoader;
        }

        protected override Task ExecuteCommandAction(IMarket market, CancellationToken cancellationToken = default)
        {
            DataContext.ShowKnockoutViewModel.Value = market.IsKnockout;
            if (market.IsKnockout)
            {
                LoadKnockoutTradeTicketViewModel(DataContext.TradeViewModel.MarketPO, DataContext.TradeViewModel.Direction, false);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the knock-out ticket parameters from the ticket's market and side and loads that view model.
        /// </summary>
        private void LoadKnockoutTradeTicketViewModel(IMarketPO marketPO, Direction direction, bool isDirectionReadOnly)
        {
            // This switch expression has no default arm, so any Direction other than Buy or Sell
            // throws at runtime.
            bool isBuy = direction switch
            {
                         Direction.Buy => true,
                         Direction.Sell => false
            };

            var ticket = DataContext as ITradeTicketViewModel;

            // The last argument is always false here, whatever isDirectionReadOnly holds.
            var parameters = new KnockoutTradeTicketViewModelParams(ticket?.ChangeKnockoutMarketCommand,
                marketPO,
                isBuy ? Direction.Buy : Direction.Sell,
                false);

            // Loads the view model directly through the loader, without navigating to it: the ticket
            // shows it as its knockout part.
            var knockoutTradeTicketViewModel = (IKnockoutTradeTicketViewModel)_viewModelLoader.LoadViewModel(
                new MvxViewModelRequest<KnockoutTradeTicketViewModel>(),
                parameters,
                null);

            knockoutTradeTicketViewModel.OnSelectedKnockoutLevelChanged = () => OnSelectedKnockoutLevelChanged(knockoutTradeTicketViewModel);
            if (ticket != null)
            {
                ticket.KnockoutTradeTicketViewModel = knockoutTradeTicketViewModel;
            }
        }

        /// <summary>
        /// The level picked is the trade screen's knockout level (the option its trade is placed at);
        /// the ticket's values that depend on it follow.
        /// </summary>
        private void OnSelectedKnockoutLevelChanged(IKnockoutTradeTicketViewModel knockoutTradeTicketViewModel)
        {
            var level = knockoutTradeTicketViewModel.SelectedKnockoutLevel;
            DataContext.TradeViewModel.SelectedKnockoutLevel = level;
            DataContext.TradeViewModel.KnockoutTransactionOption.SelectedOption = level?.Value;

            (DataContext as ITradeTicketViewModel)?.RefreshPropertiesDependentOnSelectedKnockoutLevel();
        }
    }
}
