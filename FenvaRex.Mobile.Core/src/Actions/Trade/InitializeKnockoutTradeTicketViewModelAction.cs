/*
 * Fills a knockout trade ticket view model from its market and the navigation parameters. It
 * copies the market name and spread into the ticket's name and toolbar fields and refreshes the
 * editing control. It then sets up the direction control and the up/down market selection with the
 * requested direction and read-only flag.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class InitializeKnockoutTradeTicketViewModelAction
        : GuardedDataContextAction<IKnockoutTradeTicketViewModel,
                IKnockoutTradeTicketViewModelParams>,
            IInitializeKnockoutTradeTicketViewModelAction
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        public InitializeKnockoutTradeTicketViewModelAction(IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory ?? throw new ArgumentNullException(nameof(formattedDecimalFactory));
        }

        protected override async Task GuardedInvokeAsync(IKnockoutTradeTicketViewModelParams parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // These steps read DataContext.Market, so the view model's market must be set before
            // this action runs.
            DataContext.MarketName.Instrument = DataContext.Market.Name;

            DataContext.UpdateEditingControl();

            DataContext.ToolbarViewModel.Value = DataContext.Market.Spread;

            // The same direction and read-only flag go to both the direction view model and the
            // up/down selection, so the two controls start in the same state.
            LoadKnockoutMarketDirectionControl(parameter.Direction, parameter.IsDirectionReadOnly);
        }

        private void LoadKnockoutMarketDirectionControl(Direction direction, bool isDirectionReadOnly)
        {
            var knockoutMarketDirectionParam = new KnockoutMarketDirectionViewModelParams(direction, isDirectionReadOnly);

            DataContext.KnockoutMarketDirectionViewModel.LoadFromViewModel(knockoutMarketDirectionParam);

            // The up/down selection runs the ticket's change of market when the other side is picked.
            DataContext.KnockoutUpDownMarketSelectionPO = new KnockoutUpDownMarketSelectionPO(DataContext.MarketPO, TransactionOutput.Trade, direction,
                DataContext.ChangeKnockoutMarketCommand, isDirectionReadOnly);
        }
    }
}
