/*
 * Declares the trade ticket logic that a view model works through. It raises events for errors,
 * the current segment, place-order availability and direction. It also exposes order type,
 * direction selection and disclaimer state, and whether the close OK button is available. The
 * lifecycle calls are Prepare with the ticket parameters, InitializeAsync, attaching and detaching
 * events, and Destroy. The actions place the trade and navigate after a new order or a closed one.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces
{
    public interface ITradeTicketCoreStrategy
    {
        event System.EventHandler<TradeErrorPO> ErrorChanged;
        event PropertyChangedEventHandler CurrentSegmentPropertyChanged;
        event PropertyChangedEventHandler PlaceTradeOrderCanExecuteChanged;
        event PropertyChangedEventHandler DirectionChanged;

        // Viewmodel interaction PO
        ITradeTicketOrderTypesPO TradeTicketOrderTypesPO { get; }
        IMarketDirectionSelectionPO MarketDirectionSelectionPO { get; }
        DisclaimerType DisclaimerType { get; }
        bool IsCloseOkButtonAvailable { get; }

        void Prepare(ITradeTicketV2ViewModelParams parameters);
        Task InitializeAsync();
        void OnAttachEvents();
        void OnDetachEvents();
        void Destroy();

        // actions
        Task OnPlaceTrade();
        Task NavigateOnNewOrderReceived();
        /// <summary>
        /// Receives the place-order response of the order that was closed.
        /// </summary>
        Task NavigateOnOrderClosed(IPlaceOrderV2Response parameter);
    }
}
