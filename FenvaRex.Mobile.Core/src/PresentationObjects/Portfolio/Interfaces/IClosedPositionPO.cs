/*
 * Declares what a closed position row exposes: order id, market name, execution time, direction,
 * quantity and price, formatted profit and cost texts, and the raw Money amounts behind those
 * costs. It also declares three settable visibility flags and a method that takes another instance
 * of the same interface.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface IClosedPositionPO : IPOBase
    {
        long OrderId { get; }

        string MarketName { get; }

        FormattedText FormattedTextMarketName { get; }

        DateTime? ExecutedDateTimeUtc { get; }

        Direction Direction { get; }

        IFormattedDecimal OriginalQuantity { get; }

        IFormattedDecimal Price { get; }

        string OrderTypeLabel { get; }

        FormattedText ProfitAndLossFormatted { get; }

        FormattedText CommissionsFormatted { get; }

        FormattedText SpreadCostFormatted { get; }

        FormattedText TaxesFormatted { get; }

        /// <summary>
        /// ShowCommissions, ShowSpreadCost and ShowTaxes are the only setters declared here, so
        /// visibility can change after construction while every value stays get-only.
        /// </summary>
        bool ShowCommissions { get; set; }

        bool ShowSpreadCost { get; set; }

        bool ShowTaxes { get; set; }

        public decimal? KnockoutLevel { get; }

        /// <summary>
        /// These amounts are nullable, so a cost may be absent; their display text comes from the
        /// separate FormattedText members.
        /// </summary>
        Money? Commissions { get; }

        Money? SpreadCost { get; }

        Money? Taxes { get; }

        /// <summary>
        /// The argument is typed as this interface, so any implementation may be passed in.
        /// </summary>
        void UpdateItem(IClosedPositionPO newItem);
    }
}
