using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Base;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.TradeTicketCryptoCore;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
    /// <inheritdoc cref="ITradeTicketCoreCryptoStrategy" />
    [SingleInstanceIoCRegistration(false)]
    public partial class TradeTicketCoreCryptoStrategy : TradeTicketCoreStrategyBase, ITradeTicketCoreCryptoStrategy
    {
        /// <summary>
        /// The crypto market order the ticket's order types hold takes the quantity the ticket opens with.
        /// </summary>
        public override void Prepare(ITradeTicketV2ViewModelParams parameters)
        {
            base.Prepare(parameters);

            UpdateDefaultQuantity(parameters.Quantity);
        }

        public override void OnAttachEvents()
        {
            // Guard against attaching twice; the handlers added below would otherwise stack.
            if (ChartEventsAttached)
            {
                return;
            }

            // The order types' selection (the ticket's tab) is relayed by the base; the V2 ticket has no margin, limit
            // options, settings or visibility helpers of the classic ticket: the order's total is its exposure.
            AmountPO.OrderSummaryPO.PropertyChanged += MarginOnPropertyChanged;
            AmountPO.PropertyChanged += AmountPOOnPropertyChanged;

            UpdateTradeableFunds();

            base.OnAttachEvents();
        }

        public override void OnDetachEvents()
        {
            if (!ChartEventsAttached)
            {
                return;
            }

            AmountPO.OrderSummaryPO.PropertyChanged -= MarginOnPropertyChanged;
            AmountPO.PropertyChanged -= AmountPOOnPropertyChanged;

            base.OnDetachEvents();
        }

        /// <summary>
        /// Lets go of the direction selection and the order types, then detaches the events.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            OnDetachEvents();
        }

        protected override void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SelectedTabOnPropertyChanged(sender, e);

            if (MarketDirectionSelectionPO == null)
            {
                return;
            }

            Direction GetCurrentDirection()
            {
                return MarketDirectionSelectionPO.Direction;
            }

            // Trading information loads in the background and is not awaited; any failure in it is
            // not seen here.
            _ = Task.Run(() => AttachTradingInformation(GetCurrentDirection()));

            // Uses the quantity saved for the newly selected order type, or the order's own default when
            // that order type has none.
            UpdateDefaultQuantity();
        }

        /// <summary>
        /// A new side prices the crypto order's summary on that side (the offer to buy, the bid to sell).
        /// </summary>
        protected override void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.MarketDirectionSelectionPOOnPropertyChanged(sender, e);

            if (e.PropertyName == nameof(IMarketDirectionSelectionPO.Direction))
            {
                AmountPO?.CalculateOrderSummary();
            }
        }

        /// <summary>
        /// A given quantity is applied and also saved for the current order type (the V2 ticket's tab). Example: 0.5
        /// on the market order is saved, so returning to it restores 0.5.
        /// </summary>
        private void UpdateDefaultQuantity(decimal? quantity = null)
        {
            if (quantity.HasValue)
            {
                AmountPO.UpdateQuantity(quantity.Value);

                _defaultQuantities[TradeTicketOrderTypesPO.SelectedCollectionItem.TransactionType] = quantity.Value;

                return;
            }

            if (_defaultQuantities.ContainsKey(TradeTicketOrderTypesPO.SelectedCollectionItem.TransactionType))
            {
                AmountPO.UpdateQuantity(_defaultQuantities[TradeTicketOrderTypesPO.SelectedCollectionItem.TransactionType]);
            }
            else
            {
                // Without a quantity the crypto order takes its available quantity.
                AmountPO.UpdateQuantity();
            }
        }

        private void AmountPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITradeTicketCryptoMarketOrderPO.Quantity))
            {
                AmountPO.CalculateOrderSummary();
            }
        }

        private void MarginOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ICryptoOrderSummaryV2PO.TotalValue))
            {
                UpdateTradeableFunds();
            }
        }

        private void UpdateTradeableFunds()
        {
            _ = AttachTradingInformation(MarketDirectionSelectionPO.Direction);
        }
    }
}
