/*
 * Presents one closed position for display: the constructor fills the market, direction, quantity,
 * price, profit-and-loss and fee amounts, and the formatted texts for profit and loss and for each
 * fee are rebuilt from those values on every read. UpdateItem later merges a newer item into this
 * one. It keeps a stored date or fee when the newer one is null, toggles the Show flags that
 * decide whether each fee row is visible, and raises change notifications for the fee texts. Most
 * setters are private auto-properties that raise no notification themselves.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio {
    /// <summary>
    /// PresentationObject representing closed position.
    /// </summary>
    public partial class ClosedPositionPO : POBase, IClosedPositionPO
    {
        /// <summary>
        /// Set only by the constructor and has no setter, so the order id cannot change when
        /// UpdateItem merges a newer item.
        /// </summary>
        [PublicAPI]
        public long OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [PublicAPI]
        [NotNull]
        public string MarketName
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        [NotNull]
        public FormattedText FormattedTextMarketName  { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public Direction Direction
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public IFormattedDecimal OriginalQuantity
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public IFormattedDecimal Price
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Like MarketName, Direction, the quantity and the price, this amount is left untouched by
        /// UpdateItem, which merges only the date and the three fee amounts.
        /// </summary>
        [PublicAPI]
        public Money RealisedProfitAndLoss
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public string OrderTypeLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [PublicAPI]
        public DateTime? LastChangedDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [PublicAPI]
        public DateTime? ExecutedDateTimeUtc
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public Money? Commissions
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public Money? SpreadCost
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public Money? Taxes
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [PublicAPI]
        public FormattedText ProfitAndLossFormatted
        {
            // Built on each read from KnockoutLevel, which only the constructor assigns in this
            // class, so this text has no change notification of its own.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CreateProfitAndLossFormattedText(KnockoutLevel);
        }

        /// <summary>
        /// Rebuilt on each read from the current Commissions. The setter raises no notification;
        /// UpdateItem raises this text's once it has stored the new amount.
        /// </summary>
        [PublicAPI]
        public FormattedText CommissionsFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CreateSubFeeFormatter(Commissions);
        }

        /// <summary>
        /// The spread-cost and taxes texts follow the same pattern as CommissionsFormatted: they
        /// are recomputed on each read, and UpdateItem raises their change after storing the new
        /// amount.
        /// </summary>
        [PublicAPI]
        public FormattedText SpreadCostFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CreateSubFeeFormatter(SpreadCost);
        }

        [PublicAPI]
        public FormattedText TaxesFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CreateSubFeeFormatter(Taxes);
        }

        private bool _showCommissions;

        [PublicAPI]
        public bool ShowCommissions
        {
            get => _showCommissions;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The equality guard keeps UpdateItem from raising a notification when the flag
                // keeps its value, for example when both the old and the new item show the fee.
                if (_showCommissions == value) return;
                _showCommissions = value;
                RaisePropertyChanged(() => ShowCommissions);
            }
        }

        private bool _showSpreadCost;

        [PublicAPI]
        public bool ShowSpreadCost
        {
            get => _showSpreadCost;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_showSpreadCost == value) return;
                _showSpreadCost = value;
                RaisePropertyChanged(() => ShowSpreadCost);
            }
        }

        private bool _showTaxes;

        [PublicAPI]
        public bool ShowTaxes
        {
            get => _showTaxes;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_showTaxes == value) return;
                _showTaxes = value;
                RaisePropertyChanged(() => ShowTaxes);
            }
        }

        [PublicAPI]
        public decimal? KnockoutLevel
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClosedPositionPO
        (
            long orderId,
            string marketName,
            Direction direction,
            IFormattedDecimal originalQuantity,
            IFormattedDecimal price,
            Money realisedProfitAndLoss,
            DateTime? executedDateTimeUtc,
            Money commissions,
            Money spreadCost,
            Money taxes,
            decimal? knockoutLevel,
            [NotNull] FormattedText formattedTextMarketName
        )
        {
            OrderId = orderId;
            MarketName = marketName;
            FormattedTextMarketName = formattedTextMarketName;
            Direction = direction;
            // The label is translated once from the constructor's direction and is not recomputed
            // later if Direction changes.
            OrderTypeLabel = direction.GetTranslation();
            OriginalQuantity = originalQuantity;
            RealisedProfitAndLoss = realisedProfitAndLoss;
            ExecutedDateTimeUtc = executedDateTimeUtc;
            Commissions = commissions;
            SpreadCost = spreadCost;
            Taxes = taxes;
            KnockoutLevel = knockoutLevel;
            Price = price;

            // Called only after every property is set, and given the commission and spread-cost
            // amounts but not taxes.
            SetShowCommissionsOrShowSpreadCostSubFeesValueInJobId(commissions, spreadCost);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateItem(IClosedPositionPO newItem)
        {
            // A null date in the new item keeps the stored one. The setter raises no notification,
            // so views see a changed date only when they read it again.
            ExecutedDateTimeUtc = newItem.ExecutedDateTimeUtc ?? ExecutedDateTimeUtc;
            // True only when the new amount is present and IsZeroOrNotNullable returns false. A
            // null amount makes the lifted comparison null == false, which is false. A true result
            // gives true == false, which is also false.
            ShowCommissions = newItem.Commissions?.IsZeroOrNotNullable() == false;
            // The visibility flag is set before the amount, so a view reacting to ShowCommissions
            // may still read the previous Commissions value; the text's change below brings the new one.
            Commissions = newItem.Commissions ?? Commissions;
            RaisePropertyChanged(() => CommissionsFormatted);
            // Spread cost and taxes repeat the commission steps. For example, a new item with no
            // spread cost hides that row while SpreadCost keeps its previous amount, so the text
            // raised below still shows that amount.
            ShowSpreadCost = newItem.SpreadCost?.IsZeroOrNotNullable() == false;
            SpreadCost = newItem.SpreadCost ?? SpreadCost;
            RaisePropertyChanged(() => SpreadCostFormatted);
            ShowTaxes = newItem.Taxes?.IsZeroOrNotNullable() == false;
            Taxes = newItem.Taxes ?? Taxes;
            RaisePropertyChanged(() => TaxesFormatted);
        }
    }
}
