using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The hedging choice of an order (HedgingSelectableTransactionOption).
    /// </summary>
    public interface IHedgingSelectableTransactionOption : ITransactionOption, ISelectableTransactionOption, IDirtyStateOwner
    {
        bool Selected { get; set; }

        bool IsEditable { set; }

        bool InitialIsSelectedValue { get; }

        /// <summary>
        /// The quantity of the transaction the hedge is for.
        /// </summary>
        decimal? Quantity { get; set; }
    }
}
