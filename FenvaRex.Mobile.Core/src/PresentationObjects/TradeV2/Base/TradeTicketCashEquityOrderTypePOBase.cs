/*
 * Holds the input state that cash-equity order types share: the entered quantity, the number of
 * decimal places that quantity may have, a simulation transaction id and an order summary.
 * Concrete order types list the market statuses they can trade in through TradeableMarketStatuses.
 * The base class does not compute QuantityError itself. It returns the inherited
 * quantityErrorMessage field, which derived types must fill; the stop-limit base does this in its
 * Validate method. QuantityHint is built on each read from a translated tooltip formatted with the
 * current decimal places, so it follows later changes to QuantityDecimalPlaces.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    using System;
    using System.Runtime.CompilerServices;

    using Attributes;

    using Domain.Enums;
    using Domain.Exceptions;
    using Domain.Models;

    using Interfaces;


    using Options;

    using Services.Translations.Interfaces;

    public abstract partial class TradeTicketCashEquityOrderTypePOBase : TradeTicketOrderTypePOBase, ITradeTicketCashEquityOrderTypePOBase
    {
        private decimal? quantity;

        private Guid? simulationTransactionId;

        private readonly ICashEquityOrderSummaryV2PO _orderSummaryV2PO;

        private int quantityDecimalPlaces;

        [DecimalForceSetValue]
        public override decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => quantity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBindableBackingFieldProperty(ref this.quantity, value, null, value.ToString());
        }

        public abstract MarketStatusSummary[] TradeableMarketStatuses { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string QuantityHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The translation is formatted with the raw field, so the hint shows whatever the
                // most recent QuantityDecimalPlaces assignment set.
                return $@"{ Translation.GetText(TranslationKeyIDs.TRADE_PLACEHOLDER_TOOLTIP_QUANTITY_TEXT, quantityDecimalPlaces) }";
            }
        }

        public Guid? SimulationTransactionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => simulationTransactionId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetAutoNotifyingBackingFieldProperty(ref this.simulationTransactionId, value);
        }

        public virtual int QuantityDecimalPlaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.quantityDecimalPlaces;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetAutoNotifyingBackingFieldProperty(ref this.quantityDecimalPlaces, value);
        }

        public ICashEquityOrderSummaryV2PO OrderSummaryPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderSummaryV2PO;
        }

        public override string QuantityError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.quantityErrorMessage;
        }
    }
}
