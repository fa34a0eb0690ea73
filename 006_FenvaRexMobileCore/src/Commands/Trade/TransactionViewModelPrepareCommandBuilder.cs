using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MvvmCross.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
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

        /// <summary>
        /// Builds the knock-out ticket parameters from the chosen price and loads that view model.
        /// </summary>
        private void LoadKnockoutTradeTicketViewModel(IMarketPO marketPO, Direction direction, bool isDirectionReadOnly)
        {
            var chosenPricePO = _marketPricesChooser.ChosenPricePO;

            // This switch expression has no default arm, so any Direction other than Buy or Sell
            // throws at runtime.
            bool isBuy = direction switch
            {
                         Direction.Buy => true,
                         Direction.Sell => false
            };

            // The last argument is always false here, whatever isDirectionReadOnly holds.
            var parameters = new KnockoutTradeTicketViewModelParameters(marketPO,
                chosenPricePO.PricePairPO,
                DataContext.ClosePositionDetailsPO,
                isBuy,
                false);

            // Resets the preferred knock-out level for this market to 0 before the ticket loads,
            // so it does not open on an earlier preference.
            _marketParametersChooser
                .SetPreferredKnockoutLevel(marketPO.MarketId, 0);

            // Loads the view model directly through the loader, without navigating to it.
            _viewModelLoader.LoadViewModel(
                new MvxViewModelRequest<IKnockoutTradeTicketViewModelParameters>(parameters, null),
                null);
        }
    }
}
