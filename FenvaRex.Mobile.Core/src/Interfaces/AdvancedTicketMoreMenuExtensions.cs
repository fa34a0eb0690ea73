using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// The more menu of a ticket that has a simple and an advanced state: its one option switches to the other state.
    /// </summary>
    public static class AdvancedTicketMoreMenuExtensions
    {
        extension(IAdvancedTicketStateHolder holder)
        {
            public IActionSheet AwesomeMoreMenu => ActionSheetBuilder.Builder
                .AddOption(new ActionSheetOption(0, holder.SwitchTicketTitle, () =>
                {
                    holder.IsAdvancedTicket = !holder.IsAdvancedTicket;
                    return Task.CompletedTask;
                }))
                .ShowCancelButton(true)
                .Create();

            private string SwitchTicketTitle => LocalizationProviderLocator.LocalizationProvider[holder is IOrderProperties
                ? (holder.IsAdvancedTicket ? nameof(AppResources.SwitchToSimpleOrderTicket) : nameof(AppResources.SwitchToAdvancedOrderTicket))
                : (holder.IsAdvancedTicket ? nameof(AppResources.SwitchToSimpleTradeTicket) : nameof(AppResources.SwitchToAdvancedTradeTicket))];
        }

        extension(ViewModels.Interfaces.ITradeTicketViewModelBase ticket)
        {
            /// <summary>
            /// The more menu of the segment the ticket shows (its order screen's or its trade screen's).
            /// </summary>
            public IActionSheet AwesomeMoreMenu => (ticket.TransactionGeneralType == Enums.TransactionGeneralType.Order
                ? (IAdvancedTicketStateHolder)ticket.OrderViewModel
                : ticket.TradeViewModel).AwesomeMoreMenu;
        }

        extension(IActionSheetOption option)
        {
            /// <summary>
            /// Runs the chosen option's action; the parameter is not read.
            /// </summary>
            public void SelectAction(object parameter) => option.Action?.Invoke();
        }
    }
}
