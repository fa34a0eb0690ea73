/*
 * A stop-limit cash-equity order type that joins the order-type base, stop-limit properties,
 * simulation through ISimulatableOrder, and IDisposable, so its owner must dispose it. It holds
 * editable Price and Quantity, an expiry option, and one error string per input. It also offers
 * async update and cancel of an existing IOrder.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public partial interface ITradeTicketCashEquityStopLimitOrderPOBase : ITradeTicketCashEquityOrderTypePOBase, IStopLimitCashEquityProperties, ISimulatableOrder, IDisposable
    {
        IOrderExpirationTypeOption OrderExpirationTypeOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Each error string pairs with one input: Price, Quantity and the expiry option.
        /// </summary>
        string PriceError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string QuantityError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string OrderExpirationTypeOptionError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Price and Quantity are nullable and settable, so an empty input reads as null.
        /// </summary>
        decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        decimal? Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The date is nullable, so an expiry type can be set without one. The option itself is
        /// read back through OrderExpirationTypeOption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateOrderExpirationTypeOption(OrderApplicability expiryType, DateTime? expiryDateTimeUtc);

        /// <summary>
        /// UpdateOrder and CancelOrder both act on an existing IOrder and return the same
        /// IPlaceOrderV2Response type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderV2Response> UpdateOrder(IOrder order);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderV2Response> CancelOrder(IOrder order);
    }
}
