namespace FenvaRex.Domain.Models.Interfaces.Aggregates
{
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Enums;

    /// <summary>
    /// Groups the positions held on one market so they can be shown and acted on as a single row;
    /// change notification comes through INotifyPropertyChanged.
    /// </summary>
    public interface IPositionsAggregate : INotifyPropertyChanged, IPositionBase
    {
        /// <summary>
        /// The one market that every position in this aggregate belongs to.
        /// </summary>
        IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// All positions in the aggregate, of both directions; GetBuyPositions and GetSellPositions
        /// each return a subset of it.
        /// </summary>
        IList<IPosition> Positions { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Profit and Loss (P&amp;L) for open orders. If, for example, you are buying (going long)
        /// at 6,175/Â£10 per point and the index rises 10 points above the current price,
        /// you would expect to make a gross profit of Â£100.00 (10pts* Â£10). If you did not
        /// expect a movement in the index, you could close the order at the current price to
        /// realize the profit. Alternatively, you might decide to stay in the market, expecting
        /// continued growth. In this event, the profit realized would be the current P&amp;L less
        /// costs for holding open positions over a period of time (where applicable).
        /// </summary>
        Money ProfitAndLossValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// A value providing profit and loss for open orders in currency quoted(For non-converted open orders within
        /// the XML interface only).
        /// </summary>
        Money QuoteProfitAndLossValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Opening price shown for the aggregate as a whole, formatted for display.
        /// </summary>
        IFormattedDecimal OpenPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Quantity shown for the aggregate as a whole; with buy and sell positions mixed, the
        /// direction of this figure follows OrderDirection.
        /// </summary>
        IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Direction of the aggregate; a hedged aggregate can hold positions on both sides, which
        /// IsOneDirection reports.
        /// </summary>
        Direction OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Direction an order needs in order to close the aggregate, normally the opposite of
        /// OrderDirection.
        /// </summary>
        Direction CloseOrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Live market price that ProfitAndLossValue is measured against.
        /// </summary>
        IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Summary of the market's trading status, to be checked before offering close or edit
        /// actions.
        /// </summary>
        MarketStatusSummary MarketStatusSummary { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Whether aggregate only holds one position
        /// </summary>
        bool IsSingle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Whether the aggregate's positions are being loaded; it is built whole from the pool, so never.
        /// </summary>
        bool IsBusy => false;

        /// <summary>
        /// Whether aggregate holds only buy or only sell positions meaning there is no hedge
        /// </summary>
        bool IsOneDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// In general, margin means that you are trustworthy; margin can provide backing for a
        /// position. Therefore, it is that portion equity set aside from a cash account to sup
        /// port an opened position. The sum of those funds will be committed or locked until
        /// the position is closed. The user will be liable for a further accounting of the
        /// trade. This is not a cost but an estimate. It is an estimate because when you apply
        /// (quote or trade) with a guaranteed price (assurance that the order will be fulfilled
        /// at the quoted price), there is a variable which must be factored in: the source
        /// price on live markets will change the required margin, whether it comes off or goes
        /// on. Margin is indispensable to rich trading opportunities in general. The leverage
        /// factor (10:1, 15:1 etc) is therefore found in margin.(http://ig.com/en-gb/regulatory-disclaimer)
        /// </summary>
        Money Margin { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Knockout level when the positions carry one; null means no knockout applies.
        /// </summary>
        decimal? KnockoutLevel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Returns only the buy positions; the list is empty when the aggregate holds none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<IPosition> GetBuyPositions();

        /// <summary>
        /// Returns only the sell positions; the list is empty when the aggregate holds none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<IPosition> GetSellPositions();

        /// <summary>
        /// Starts live updates for the aggregate; pair every call with Unsubscribe so that no
        /// listener is left running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Subscribe();

        /// <summary>
        /// Unsubscribes the positions aggregate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Unsubscribe();

        /// <summary>
        /// Sets the adjustments from quote.
        /// </summary>
        /// <param name="bidAdjustment">The bid adjustment.</param>
        /// <param name="offerAdjustment">The offer adjustment.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment);
    }
}
