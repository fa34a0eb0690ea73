/*
 * Declares the contract for an open position. It exposes read-only underlying, open and book-cost
 * prices, an auto-rollover flag and a position method, plus two settable closeability flags. Its
 * operations clone the position, recompute or apply profit and loss, set bid and offer adjustments
 * from a quote, and replace quantity and prices. Through its base interfaces it also holds a
 * market, a subscription wrapper parameterised by IMarket, PriceChange and IPositionChange, and an
 * equivalence comparer over other positions.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces.Base;
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IPosition: ITransactionResultBase<IPositionChange>, IMarketHolder, ISubscriptionWrapper<IMarket, PriceChange, IPositionChange>, ISubscriptionEquivalentComparer<IPosition>, IKnockoutTransactionHolder, IPositionBase
    {
        IFormattedDecimal UnderlyingPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        IFormattedDecimal OpenPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        bool AutoRollover { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        PositionMethod PositionMethod { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Unlike the other properties here, both closeability flags have setters, so code outside
        /// the position can change them.
        /// </summary>
        bool IsCloseable { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        bool IsPartiallyCloseable { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        IFormattedDecimal BookCost { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [MethodImpl(MethodImplOptions.NoInlining), Pure, NotNull]
        IPosition Clone();

        /// <summary>
        /// The optional flag lets a caller recompute profit and loss without raising a change
        /// event; it defaults to raising one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateProfitAndLoss(bool raiseChangeEvent = true);

        /// <summary>
        /// This overload takes a non-null margin change instead of a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateProfitAndLoss([NotNull] TradeMarginChange tradeMarginChange);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment);

        /// <summary>
        /// All three replacement values are annotated non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePosition([NotNull] IFormattedDecimal quantity, [NotNull] IFormattedDecimal openPrice,
            [NotNull] IFormattedDecimal underlyingPrice);

        /// <summary>
        /// Marked Pure and NotNull, so callers use only the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), Pure, NotNull]
        IFormattedDecimal GetCurrentPrice(decimal price);

        [MethodImpl(MethodImplOptions.NoInlining), Pure, NotNull]
        Money CalculateProfitAndLoss(decimal currentPrice);
    }
}
