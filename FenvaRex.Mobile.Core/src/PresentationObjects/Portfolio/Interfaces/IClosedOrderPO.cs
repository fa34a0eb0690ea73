/*
 * Contract for one closed order row in the portfolio. It covers the order id, the market name,
 * account type, applicability, status, order type and direction, plus creation time, quantities,
 * fill level and price. It also carries DMA fields and a knockout level. UpdateItem takes another
 * closed order to update this one from.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface IClosedOrderPO : IPOBase
    {
        string OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string MarketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The market name comes twice: as a plain string above and as FormattedText here.
        /// </summary>
        FormattedText FormattedTextMarketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        AccountType UnderlyingAccountType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Applicability and Status use the FenvaRex.Domain.Enums types chosen by the aliases in
        /// the using list, not same-named types from the other imported namespaces.
        /// </summary>
        OrderApplicability Applicability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        OrderStatus Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        OrderV2Type OrderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// CreatedDateTimeUtc is nullable, so consumers must handle a closed order that has no
        /// creation time.
        /// </summary>
        DateTime? CreatedDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// OriginalQuantity, FillLevel and Price are IFormattedDecimal rather than raw numbers,
        /// while Quantity further down is a bare decimal?, so the two kinds are not
        /// interchangeable.
        /// </summary>
        IFormattedDecimal OriginalQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal FillLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string OrderTypeLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// IsDMAOrder and DMAOrderStatus are separate members; the interface does not say what
        /// DMAOrderStatus holds when IsDMAOrder is false.
        /// </summary>
        bool IsDMAOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        DMAOrderStatus DMAOrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// KnockoutLevel is decimal?, so null is a possible value that every consumer must handle.
        /// </summary>
        decimal? KnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// OrderV2StatusName is a string kept alongside the Status enum, so display text and logic
        /// can draw on different members.
        /// </summary>
        string OrderV2StatusName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// UpdateItem takes another IClosedOrderPO. Which fields are copied, and whether the
        /// OrderId values must match, is left to the implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateItem(IClosedOrderPO newItem);
    }
}
